/*
 * Runs a per-object queue of steps, such as waits, sounds, effects, animator triggers and plain
 * callbacks, one at a time and in order. Callers push Task entries onto taskList. Each frame,
 * CoroutineUpdate starts the head task only when nowTask is idle, meaning its coroutineName is
 * empty. A finished task must reset nowTask to an empty Task and drop itself from taskList, which
 * is what lets the next one start. Callbacks and animator triggers finish in the same frame, while
 * waits finish when their coroutine ends. nowWait tracks elapsed wait time, so SaveWait and
 * LoadWait can pause and resume the current wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Task
{
    /// <summary>
    /// An empty name marks the idle task, which CoroutineUpdate treats as nothing running.
    /// </summary>
    public string coroutineName = string.Empty;
    public SFXNameEnum soundName;
    public EffectNameEnum effectName;
    public float time;

    public string animTriggerName = string.Empty;

    public Flow.CharacterDelegate dele;
    public Flow.CardDelegate cardDele;
    public Card card;
    public Animator anim; 

    public Task(Flow.CharacterDelegate _dele)
    {
        // The method's text description never equals one of the coroutine names, so delegate tasks
        // always reach the default branch of the switch.
        coroutineName = _dele.Method.ToString();
        dele = _dele;
    }

    public Task(Flow.CardDelegate _dele, Card _card)
    {
        coroutineName = _dele.Method.ToString();
        cardDele = _dele;
        card = _card;
    }

    public Task(string _coroutineName, float _time)
    {
        coroutineName = _coroutineName;
        time = _time;
    }

    public Task(string _coroutineName, SFXNameEnum _soundName)
    {
        coroutineName = _coroutineName;
        soundName = _soundName;
    }

    public Task(string _coroutineName, EffectNameEnum _effectName)
    {
        coroutineName = _coroutineName;
        effectName = _effectName;
    }

    public Task(string _coroutineName, Animator _anim, string _animTriggerName)
    {
        coroutineName = _coroutineName;
        animTriggerName = _animTriggerName;
        anim = _anim;
    }
}

public class Flow : MonoBehaviour
{
    public delegate void CardDelegate(Card card);
    /// <summary>
    /// Parameterless callback. CardDelegate instead receives the Card stored in its task.
    /// </summary>
    public delegate void CharacterDelegate();

    /// <summary>
    /// When set, queued waits are skipped instead of timed.
    /// </summary>
    public bool isNoWait;

    // 루틴에 사용됨
    public Animator anim;
    public GameObject effectFolder;

    public List<Task> taskList;
    public Task nowTask;
    public List<Task> doneTaskList;

    private float savedWait;
    /// <summary>
    /// Seconds spent in the current or next wait. Update advances it, and each WaitFor call resets
    /// it to 0.
    /// </summary>
    private float nowWait;

    private void Awake()
    {
    }

    private void Start()
    {
        anim = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        // The queue advances before the wait timer, so a wait started this frame is already
        // counted from this frame.
        CoroutineUpdate();

        if (IsWaitingCheck())
        {
            nowWait += Time.deltaTime;
        }
    }

    void CoroutineUpdate()
    {
        // 현재 실행 중인 task가 없을 경우.
        if (nowTask.coroutineName == string.Empty && taskList.Count != 0)
        {
            nowTask = taskList[0];

            // Waits become Wait_Cancel, which completes at once, when skipping is set, in testing
            // mode, or while either pressed list in SaveLoadManager is not empty.
            if(isNoWait == true || GameSceneManager.instance.tester.isTestingMode == true || SaveLoadManager.instance.pressedList_Player.Count != 0 || SaveLoadManager.instance.pressedList_Enemy.Count != 0)
            {
                if (nowTask.coroutineName=="WaitCoroutine")
                {
                    nowTask.coroutineName = "Wait_Cancel";
                }
            }

            switch (nowTask.coroutineName)
            {
                case "WaitCoroutine":
                    // The string form of StartCoroutine passes one argument, which matches the
                    // single parameter of each named coroutine.
                    StartCoroutine(nowTask.coroutineName, nowTask.time);
                    break;

                case "SoundCoroutine":
                    StartCoroutine(nowTask.coroutineName, nowTask.soundName);
                    break;

                case "EffectCoroutine":
                    StartCoroutine(nowTask.coroutineName, nowTask.effectName);
                    break;

                case "AnimCoroutine":
                    // Animator triggers are set directly here and complete in the same frame. This
                    // path does not start AnimCoroutine.
                    nowTask.anim.SetTrigger(nowTask.animTriggerName);
                    doneTaskList.Add(nowTask);
                    taskList.Remove(nowTask);
                    nowTask = new Task(string.Empty, 0f);

                    break;

                case "Wait_Cancel":
                    doneTaskList.Add(nowTask);
                    taskList.Remove(nowTask);
                    nowTask = new Task(string.Empty, 0f);

                    break;

                default:
                    // Tasks built from a CardDelegate have no dele, so the card callback runs with
                    // its stored card.
                    if (nowTask.dele == null)
                    {
                        nowTask.cardDele(nowTask.card);
                    }
                    else
                    {
                        nowTask.dele();
                    }

                    doneTaskList.Add(nowTask);
                    // The done history is emptied when it reaches 100 entries, and only this
                    // branch checks its size.
                    if (doneTaskList.Count >= 100)
                    {
                        doneTaskList.Clear();
                    }
                    taskList.Remove(nowTask);
                    nowTask = new Task(string.Empty, 0f);

                    break;
            }
        }
    }

    public void SaveWait()
    {
        // Removes the running wait from the queue and keeps the remaining time. For example, a 2
        // second wait with 0.5 seconds elapsed saves 1.5.
        taskList.Remove(nowTask);
        savedWait = (nowTask.time - nowWait);
    }

    public void LoadWait()
    {
        // Resumes by putting a wait for the saved remainder at the front of the queue, then clears
        // the saved value.
        WaitForFirst(savedWait);
        savedWait = 0;
    }

    public void RemoveWait()
    {
        // Only a running wait is stopped; a wait that is still queued is left in place.
        if (nowTask.coroutineName == "WaitCoroutine")
        {
            StopCoroutine("WaitCoroutine");
            taskList.Remove(nowTask);
            nowTask = new Task(string.Empty, 0f);
        }
    }

    public void WaitFor(float time)
    {
        // Resets elapsed time whenever any wait is queued, even if another wait is still running.
        nowWait = 0;
        taskList.Add(new Task("WaitCoroutine", time));
    }

    public void WaitForFirst(float time)
    {
        nowWait = 0;
        // Front insertions run next, because CoroutineUpdate always takes index 0 when idle.
        taskList.Insert(0, new Task("WaitCoroutine", time));
    }

    public void WaitForInsert(float time, int index)
    {
        nowWait = 0;
        taskList.Insert(index, new Task("WaitCoroutine", time));
    }

    public void PlaySound(SFXNameEnum soundName)
    {
        taskList.Add(new Task("SoundCoroutine", soundName));
    }

    public void PlayAnim(Animator _anim, string triggerName)
    {
        // In testing mode, animation triggers are dropped entirely instead of being queued.
        if (GameSceneManager.instance.tester.isTestingMode) 
        {
            return;
        }

        taskList.Add(new Task("AnimCoroutine",_anim, triggerName));
    }

    public void PlayAnimFirst(Animator _anim, string triggerName)
    {
        if (GameSceneManager.instance.tester.isTestingMode)
        {
            return;
        }

        taskList.Insert(0, new Task("AnimCoroutine", _anim, triggerName));
    }

    public void AddEffect(EffectNameEnum effectName)
    {
        taskList.Add(new Task("EffectCoroutine", effectName));
    }

    public void AddEffectFirst(EffectNameEnum effectName)
    {
        taskList.Insert(0, new Task("EffectCoroutine", effectName));
    }

    public IEnumerator WaitCoroutine(float time)
    {
        yield return new WaitForSeconds(time);

        // Only the wait and anim paths record themselves in doneTaskList; the effect and sound
        // coroutines do not.
        doneTaskList.Add(nowTask);
        taskList.Remove(nowTask);
        nowTask = new Task(string.Empty, 0f);
    }

    public IEnumerator EffectCoroutine(EffectNameEnum effectName)
    {
        EffectManager.instance.InsEffect(effectFolder, effectName);

        // Clearing nowTask here lets the next task begin on the next Update.
        taskList.Remove(nowTask);
        nowTask = new Task(string.Empty, 0f);

        yield return null;
    }

    public IEnumerator SoundCoroutine(SFXNameEnum soundName)
    {
        SoundManager.instance.InsSFX(soundName);

        taskList.Remove(nowTask);
        nowTask = new Task(string.Empty, 0f);

        yield return null;

    }

    public IEnumerator AnimCoroutine(Animator _anim, string triggerName)
    {
        if(_anim.isInitialized == false)
        {
            print(triggerName);
        }

        _anim.SetTrigger(triggerName);

        doneTaskList.Add(nowTask);
        taskList.Remove(nowTask);
        nowTask = new Task(string.Empty, 0f);

        yield return null;
    }

    public void AddTaskCard(CardDelegate _dele, Card _card)
    {
        // A null delegate is ignored here, while AddTaskFirst and InsertTask queue it without a
        // check.
        if (_dele != null)
        {
            taskList.Add(new Task(_dele, _card));
        }
    }

    public void AddTask(CharacterDelegate dele)
    {
        if (dele != null)
        {
            taskList.Add(new Task(dele));
        }
    }

    public void AddTaskFirst(CharacterDelegate dele)
    {
        taskList.Insert(0, new Task(dele));
    }

    public void InsertTask(CharacterDelegate dele, int index)
    {
        taskList.Insert(index, new Task(dele));
    }

    public void InsertCardTask(CardDelegate _cardDele, Card _card, int index)
    {
        taskList.Insert(index, new Task(_cardDele, _card));
    }

    public void CancelNowWaiting()
    {
        if (nowTask.coroutineName == "WaitCoroutine")
        {
            StopCoroutine("WaitCoroutine");
            taskList.Remove(nowTask);
            nowTask = new Task(string.Empty, 0f);
        }
    }

    public void RemoveNowTask()
    {
        if(taskList.Count !=0)
        {
            // Drops the head of the queue, which is the running task unless something was inserted
            // in front of it.
            taskList.RemoveAt(0);
        }
       
        nowTask = new Task(string.Empty, 0f);
    }

    public void RemoveTask(CharacterDelegate dele)
    {
        // Delegates compare equal by method and target, so every queued task for that callback is
        // removed.
        taskList.RemoveAll(a =>a.dele == dele);

        if (nowTask.dele == dele)
        {
            nowTask = new Task(string.Empty, 0f);
        }
    }

    public void ResetTask()
    {
        taskList.Clear();
        // Clears everything queued and stops running coroutines and pending invokes, which leaves
        // the flow idle.
        StopAllCoroutines();
        CancelInvoke();

        nowTask = new Task(string.Empty, 0f);
    }

    public bool IsWaitingCheck()
    {
        if (nowTask.coroutineName == "WaitCoroutine")
        {
            return true;
        }
        else
        {
            // Also true when a wait is next in line, so nowWait starts counting before that wait
            // begins.
            if (taskList.Count != 0 && taskList[0].coroutineName == "WaitCoroutine")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public bool IsNextAbleCheck()
    {
        // True only when nothing is left in the queue.
        if (taskList.Count == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
