using UnityEngine;

/// <summary>
/// Dropped coin: the player touching it scores one point and fills one step of the special bar.
/// </summary>
public class CoinCtrl : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Player")
        {
            SoundEffectsCtrl.instance.MakeCoinSound();
            EventManager.TriggerEvent("IncriseScore", null, "InternalTriggerCtrl");
            EventManager.TriggerEvent("SliderIncrease", null, "InternalTriggerCtrl");
            Destroy(gameObject);
        }
    }
}
