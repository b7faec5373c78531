using UnityEngine;

public class EnemyScript : MonoBehaviour {
    public string monsterName = "Bob the Enemy";
    public int maxHP = 100;
    public int HP;

	// Use this for initialization
	void Start () {
        // Set at Start, so an Inspector-changed maxHP still fills HP.
        HP = maxHP;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
