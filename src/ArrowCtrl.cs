using UnityEngine;

/// <summary>
/// Enemy arrow that is removed on touching the shield, the player or any object whose name contains
/// "ground".
/// </summary>
public class ArrowCtrl : MonoBehaviour {

    public GameObject arrowFadeOut;

    void DelObject() 
    {
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "player_escudo")
        {           
            SoundEffectsCtrl.instance.MakeArrowRicochetdSound();
            // The fade-out effect is optional and only spawned on a shield hit.
            if (arrowFadeOut != null)
                Instantiate(arrowFadeOut, transform.position, transform.rotation);
            Destroy(gameObject);
        }          
        if (other.name == "Player")
        {
            Destroy(gameObject);
        }
        if (other.name.Contains("ground"))
        {
            Destroy(gameObject);
        }
    }
}
