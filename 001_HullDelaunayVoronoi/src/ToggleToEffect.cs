/*
 * Each frame mirrors a UI toggle onto an effect object. The effect's active state doubles as a
 * "handled" flag: when the toggle is on and the effect is still hidden, the handler chosen by
 * buttonFor runs once with index and the effect is shown. Turning the toggle off hides the effect,
 * so the handler fires again on the next switch-on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleToEffect : MonoBehaviour
{
    public int index;
    public Toggle toggle;
    public GameObject effect;
    public ButtonFor buttonFor;

    public enum ButtonFor
    {
        StorySelect,
        AISelect,
        CategorySelect
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (toggle.isOn)
        {
            if (!effect.activeSelf)
            {
                switch (buttonFor)
                {
                    case ButtonFor.AISelect:
                        MainSceneManager.instance.AIButtonWork(index);
                        break;
                    case ButtonFor.StorySelect:
                        MainSceneManager.instance.StoryButtonWork(index);
                        break;
                    case ButtonFor.CategorySelect:
                        GameSceneManager.instance.trainingEdit.CategoryToggleWork(index);
                        break;
                    default:
                        break;


                }

                effect.SetActive(true);
            }

            
            
        }

        else
        {
            effect.SetActive(false);
        }
    }
}
