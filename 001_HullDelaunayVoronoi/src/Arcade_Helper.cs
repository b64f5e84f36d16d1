/*
 * Holds the arcade target's hp, plays its hit animation and shrinks its bar to hp / hpMax; hp 10
 * of 10 hit for 3 leaves hp 7 and scale 0.7.
 */
using UnityEngine;

public class Arcade_Helper : MonoBehaviour {

    public Animator anim;

    public GameObject hpBar;
    public int hp;
    public int hpMax;

    void Start() {

    }

    void Update() {

    }

    public void TakeDamage(int amount) {
        anim.SetTrigger("hit");
        hp -= amount;
        hpBar.transform.localScale = Vector3.one * hp / hpMax;
    }
}
