/*
 * Keeps a scrolling timeline of Day and Night slots and draws it onto a row of UI images. Setting
 * builds the list, and each TimeFlow call removes the front slot and adds one to the day counter.
 * Slots flagged as markers append another full Day or Night run when they are reached, so the list
 * keeps growing as it is used up. BlockSync redraws the images and the counter text from the list.
 * Index 3, the first slot after three Null pads, is taken as the current time of day.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class Timeline_Map : MonoBehaviour
{
    /// <summary>
    /// Holds one entry per time step. BlockSync reads one entry for each image, so this list must
    /// have at least as many entries as dayBlockList.
    /// </summary>
    public List<TimeInfo> timeInfoList;
    public List<Image> dayBlockList;
    /// <summary>
    /// Index 0 is the Day sprite and index 1 is the Night sprite.
    /// </summary>
    public List<Sprite> daySpriteList;
    public Animator anim;
    public Text text_SurvivedTime;
    public Text text_SurvivedTimeEffect;
    public Translater translater_SurvivedTimeEffect;

    void Start()
    {
    }

    void Update() {
    }

    public enum DayType {
        Null, Day, Night
    }
    [System.Serializable]
    public class TimeInfo {
        public DayType dayType;
        public bool isMarker;
        public TimeInfo(DayType _dayType, bool _isMarker) {
            dayType = _dayType;
            isMarker = _isMarker;
        }
    }

    /// <summary>
    /// Plays the sky transition back to day before the list is rebuilt, because GetDayType reads
    /// the old list. The new list is three Null pads, then a Day run, then a Night run, and each
    /// run ends in a marker.
    /// </summary>
    public void Setting() {
        //----------ĆDĐĄ”çÆŚĆDĐĄŒłČŹ
        if (GetDayType() == DayType.Night) {
            NightToDay();
        }
        //----------Żń€l
        timeInfoList.Clear();
        AddTime(DayType.Null, -1, 3, false);
        AddTime(DayType.Day, -1, MapManager.instance.nowMap.dayLength_Day, true);
        AddTime(DayType.Night, -1, MapManager.instance.nowMap.dayLength_Night, true);
        BlockSync();
        anim.SetTrigger("MapTimeline_In");
    }

    public DayType GetDayType() {
        // An empty list counts as Day.
        if (timeInfoList.Count == 0) return DayType.Day;
        if (timeInfoList[3].dayType == DayType.Day) return DayType.Day;
        else return DayType.Night;
    }

    public void AddTime(DayType dayType, int secondAfter, int secondMany, bool isBaseDay) {
        // -1 appends the run to the end of the list. Any other value inserts the run at that
        // index.
        if (secondAfter == -1) {
            // Adds secondMany - 1 plain entries and then one last entry. At least one entry is
            // always added, even when secondMany is 0.
            for (int i = 0; i < secondMany - 1; i++) {
                timeInfoList.Add(new TimeInfo(dayType, false));
            }
            if (isBaseDay) timeInfoList.Add(new TimeInfo(dayType, true));
            else timeInfoList.Add(new TimeInfo(dayType, false));
        }
        else {
            // The marker is inserted first, and each later insert at the same index pushes it
            // right. For example, secondAfter 5 and secondMany 3 give plain entries at 5 and 6 and
            // the marker at 7.
            if (isBaseDay) timeInfoList.Insert(secondAfter, new TimeInfo(dayType, true));
            else timeInfoList.Insert(secondAfter, new TimeInfo(dayType, false));

            for (int i = 0; i < secondMany - 1; i++) {
                timeInfoList.Insert(secondAfter, new TimeInfo(dayType, false));
            }
            BlockSync();
        }
    }

    public void BlockSync() {
        for (int i = 0; i < dayBlockList.Count; i++) {
            switch (timeInfoList[i].dayType) {
                case DayType.Null:
                    dayBlockList[i].gameObject.SetActive(false);
                    break;
                case DayType.Day:
                    dayBlockList[i].gameObject.SetActive(true);
                    dayBlockList[i].sprite = daySpriteList[0];
                    break;
                case DayType.Night:
                    dayBlockList[i].gameObject.SetActive(true);
                    dayBlockList[i].sprite = daySpriteList[1];
                    break;
                default:
                    break;
            }
            // Reaching a marker extends the timeline by one more run of the same type.
            if (timeInfoList[i].isMarker) {
                MarkerWork(i);
            }
        }
        //--------------ņë
        if (MapManager.instance.nowMap != null) {
            //----------ņŲ€l
            text_SurvivedTime.text = MapManager.instance.nowMap.dayPassed.ToString();
            if (GetDayType() == DayType.Night) {
                text_SurvivedTime.color = Color.white;
            }
            else {
                text_SurvivedTime.color = Color.black;
            }
            translater_SurvivedTimeEffect.Sync();
            // Adds the count after the text that the Sync call leaves in place.
            text_SurvivedTimeEffect.text += MapManager.instance.nowMap.dayPassed.ToString();
        }
    }

    public void MarkerWork(int index) {
        // The flag is cleared first, so this run's marker adds only one new run.
        timeInfoList[index].isMarker = false;
        switch (timeInfoList[index].dayType) {
            case DayType.Day:
                AddTime(DayType.Day, -1, MapManager.instance.nowMap.dayLength_Day, true);
                break;
            case DayType.Night:
                AddTime(DayType.Night, -1, MapManager.instance.nowMap.dayLength_Night, true);
                break;
            default:
                break;
        }
    }

    //------------¶iŹą
    public void TimeFlow(int many) {
        // Skips the per-step animations and compares only the start and end types. If a whole
        // cycle passes within many steps, no transition plays.
        DayType lastDayType = GetDayType();
        for (int i = 0; i < many; i++) TimeFlow(false);
        BlockSync();
        //----------ĆDĐĄ”çÆŚĆDĐĄ łŁ¶łŹĆŸÊ
        if (lastDayType == DayType.Day && GetDayType() == DayType.Night) Invoke("DayToNight", 0f);
        if (lastDayType == DayType.Night && GetDayType() == DayType.Day) Invoke("NightToDay", 0f);
    }

    private void DayToNight() {
        MapManager.instance.skyAnim.SetTrigger("Sky_DayToNight");
        MapManager.instance.cloudAnim.SetTrigger("Cloud_DayToNight");
    }

    private void NightToDay() {
        MapManager.instance.skyAnim.SetTrigger("Sky_NightToDay");
        MapManager.instance.cloudAnim.SetTrigger("Cloud_NightToDay");
    }

    public void TimeFlow(bool isWithAnim) {

        // Adds one for every step, whether the step is Day, Night or Null.
        MapManager.instance.nowMap.dayPassed += 1;
        //--------------¶łŹą°Ę”e
        if (isWithAnim) {
            //----------ĆDĐĄ”çÆŚĆDĐĄ łŁ¶łŹĆŸÊ
            if (timeInfoList[3].dayType == DayType.Day && timeInfoList[4].dayType == DayType.Night) DayToNight();
            if (timeInfoList[3].dayType == DayType.Night && timeInfoList[4].dayType == DayType.Day) NightToDay();
        }

        anim.SetTrigger("timeMove");
        timeInfoList.RemoveAt(0);
        if (timeInfoList[0].isMarker) {
            MarkerWork(0);
        }
        //--------------°ę«áŠP¶”
        if (isWithAnim) {
            // Cancelling first means a run of quick steps causes one redraw, one second after the
            // last step.
            CancelInvoke("AfterSync");
            Invoke("AfterSync", 1f);
        }
    }

    void AfterSync() {
        BlockSync();
    }
}
