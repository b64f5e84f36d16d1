/*
 * A single stage button; clicking it sends its stored stage index to TrainingEdit.StageButtonWork.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class TrainingEdit_Stage : MonoBehaviour
{
    public int index;
    public TextMeshProUGUI buttonText;
    public GameObject clearCursor;

    public void ButtonWork()
    {
        GameSceneManager.instance.trainingEdit.StageButtonWork(index);
    }
}
