/*
 * Forwards UI events to animator triggers: the fan triggers go to the Animator on this object and
 * the screen triggers go to CanvasAnimator. Screen_Off fires the trigger named None, not one named
 * Screen_Off.
 */
using UnityEngine;

public class CardPackTextChanger : MonoBehaviour
{
    public Animator CanvasAnimator;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void TurnOffFan()
    {
        this.GetComponent<Animator>().SetTrigger("Fan_Off");
    }

    public void TurnOnFan()
    {
        this.GetComponent<Animator>().SetTrigger("Fan_On");
    }

    public void Screen_1()
    {
        CanvasAnimator.SetTrigger("Screen_1");
    }

    public void Screen_2()
    {
        CanvasAnimator.SetTrigger("Screen_2");
    }

    public void Screen_3()
    {
        CanvasAnimator.SetTrigger("Screen_3");
    }

    public void Screen_Off()
    {
        CanvasAnimator.SetTrigger("None");
    }
}
