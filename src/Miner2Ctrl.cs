/*
 * Drives one enemy type that spawns pickaxes. At Start it loads the pickaxe prefab from Resources
 * and sets the held pickaxe mesh animation to frame 1; CreatePickaxe switches it to frame 0 as it
 * spawns the prefab. Trigger entries go first to the sibling EnemyCtrl and stop there once it
 * reports the enemy dead, and unlike the other types every instance attacks from PT1.
 */
using UnityEngine;
using Anima2D;

public class Miner2Ctrl : MonoBehaviour
{
    public enum Behavior {
        Random, Static, Dynamic
    }
    public Behavior behavior;
    public Transform PickaxeCreatePosition;
    public SpriteMeshAnimation PickaxeObjAnim;
    private Animator myAnimator;
    private GameObject PickaxeObj;
    private EnemyCtrl enemyCtrl;

    // Start is called before the first frame update
    void Start()
    {
        myAnimator = GetComponent<Animator>();
        enemyCtrl = GetComponent<EnemyCtrl>();
        PickaxeObj = (GameObject)Resources.Load("prefabs/Pickaxe", typeof(GameObject));
        SetSpriteMeshAnimFrame(1);
    }

    public void CreatePickaxe()
    {
        // Spawns 0.8 units above the anchor and keeps the prefab's own rotation.
        Vector3 pos = new Vector3(PickaxeCreatePosition.position.x, PickaxeCreatePosition.position.y + 0.8f, PickaxeCreatePosition.position.z);
        SetSpriteMeshAnimFrame(0);
        Instantiate(PickaxeObj, pos, PickaxeObj.transform.rotation);
    }

    public void SetSpriteMeshAnimFrame(int frame)
    {
        PickaxeObjAnim.frame = frame;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!enemyCtrl.MyOnTriggerEnter2D(other)) return;
        switch (other.name)
        {
            case "PT1":
                myAnimator.SetTrigger("set_attention");
                myAnimator.SetTrigger("set_attack_front");
                break;
            case "PT2.1":
            case "PT2.2":
            case "PT2.3":
                SoundEffectsCtrl.instance.MakeAttack1Sound();
                myAnimator.SetTrigger("set_attack_short");
                break;
        }
    }
}
