/*
 * Each Map_Node is a clickable point on the UI map. It tracks whether it can be chosen or is
 * finished, finds its neighbours through MapManager's lines, sizes its icon by node kind and hands
 * a click to either stage or situation setup. VisitDone marks a node finished and saves it unless
 * a save is being loaded. It then opens the unfinished neighbours and resyncs the map, queued on
 * TimeManager's flow or run at once while loading. EnvironmentDisplay gives out mask folders in
 * order for environment effects, and Map_Triangle tests whether a point lies in a triangle of
 * three nodes and whether those nodes share another area group.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Map_Node : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    public NodeNameEnum nodeNameEnum = NodeNameEnum.Node_0_Default;
    /// <summary>
    /// Starts at -1 until a group is assigned.
    /// </summary>
    public int groupIndex = -1;
    public bool isAble;
    public bool isDone;
    public bool isVisible;
    /// <summary>
    /// Rebuilt from scratch by GetLinkedNodeList each time a lookup runs.
    /// </summary>
    public List<Map_Node> linkedNodeList;
    /// <summary>
    /// Scratch slot reused inside GetLinkedNodeList's loop.
    /// </summary>
    Map_Node linkedNode;

    public int situationIndex_Day;
    public int situationIndex_Night;

    public RectTransform rect;
    public RectTransform nodeBaseRect;
    public List<EnvironmentDisplay> environmentDisplayList;
    public Image Image_Back;
    public Image Image_Icon;
    public Image Image_Frame;

    /// <summary>
    /// Reads the live transform position, but assigning only stores _pos, so setting pos does not
    /// move the node and the next read still returns the transform position.
    /// </summary>
    public Vector3 pos
    {
        get { return transform.position; }
        set { _pos = value; }
    }
    public GameObject isAbleEffect;
    GameObject effectIns;
    public List<GameObject> environmentEffectList;

    public GameObject nodeIns;
    public EnemyNameEnum enemyNameEnum;
    public List<CardPackInfo> cardPackInfoList_Fixed;
    
    public bool isFromHull;
    public List<Map_Node> delaunayNodeList;
    public List<Map_Area> areaList;
    public float distance_Center;
    public List<float> distanceList;
    /// <summary>
    /// Same distances as distanceList, reordered ascending by SortList.
    /// </summary>
    public List<float> distanceList_Sorted;
    /// <summary>
    /// For each sorted rank, the position of that distance in the unsorted distanceList.
    /// </summary>
    public List<int> indexList_Sorted;
    public int minFromStart;
    public Vector3 _pos;
    /// <summary>
    /// Stored unscaled in _size and read back multiplied by the canvas scaleFactor, e.g. _size 100
    /// at scaleFactor 1.5 reads as 150.
    /// </summary>
    public float size
    {
        get { return _size * MapManager.instance.canvas.scaleFactor; }
        set { _size = value; }
    }
    public Map_Area nowArea;
    
    public int life;
    public float _size;
    public int maxLink;
    public int nowLink;
    public List<Vector3> voronoiPosList;
    public Animator anim;

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Only resets maxLink to 1.
    /// </summary>
    public void Setting()
    {
        maxLink = 1;
    }
    /// <summary>
    /// Nothing happens for a node with no area. While a save is loading, the save calls and the
    /// elite counter are skipped, so replaying stored visits does not record them again.
    /// </summary>
    public void VisitDone()
    {
        if(nowArea == null)
        {
            return;
        }
        if (!SaveLoadManager.instance.isLoading)
        {
            if (nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss)
            {
                SaveLoadManager.instance.eliteKill++;
            }
            SaveLoadManager.instance.SaveVisitDone(MapManager.instance.nodeList.FindIndex(a => a == this));
        }
        // Once a save is not loading, opening the links is queued with a 0.7 second wait before
        // SyncNodes; while loading, both run immediately in the same order.
        nowArea.anim.SetTrigger("open");
        isDone = true;
        isAble = false;
        nowArea.isVisited = true;
        if (!SaveLoadManager.instance.isLoading)
        {
            TimeManager.instance.nowFlow.AddTask(OpenLinkedNodes);
            TimeManager.instance.nowFlow.WaitFor(0.7f);
            TimeManager.instance.nowFlow.AddTask(MapManager.instance.SyncNodes);
        }
        else
        {
            OpenLinkedNodes();
            MapManager.instance.SyncNodes();
        }
        // Every node in the same area, this one included, shows its environment display.
        for(int i = 0; i < MapManager.instance.nodeList.Count; i ++)
        {
            if(MapManager.instance.nodeList[i].nowArea == nowArea)
            {
                MapManager.instance.nodeList[i].SetEnvironmentVisible();
            }
        }
    }

    /// <summary>
    /// Activates the display whose index matches the effect count, e.g. two effects show display 1.
    /// This mirrors where AddEnvironment parented them, and a node with no effects is left
    /// untouched.
    /// </summary>
    public void SetEnvironmentVisible()
    {
        if(environmentEffectList.Count == 0)
        {
            return;
        }
        environmentDisplayList[environmentEffectList.Count - 1].wrapper.SetActive(true);
    }

    /// <summary>
    /// True when the node, inset by its size, passes ±1000 by ±500 scaled units around the screen
    /// centre. Example: scaleFactor 1, width 1920, size 65 gives a right limit of 1000-65+960 =
    /// 1895, so x 1900 is out.
    /// </summary>
    public bool CheckMapOut()
    {
        if(pos.x > 1000 * MapManager.instance.canvas.scaleFactor - size + Screen.width / 2f)
        {
            return true;
        }
        else if (pos.x < -1000 * MapManager.instance.canvas.scaleFactor + size + Screen.width / 2f)
        {
            return true;
        }
        else if (pos.y > 500 * MapManager.instance.canvas.scaleFactor - size + Screen.height / 2f)
        {
            return true;
        }
        else if (pos.y < -500 * MapManager.instance.canvas.scaleFactor + size + Screen.height / 2f)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns a corrected copy without moving the node. Each out-of-range axis is replaced by the
    /// ±800/±400 limit, 200 or 100 scaled units inside the edge, e.g. 800-65+960 = 1695 for the
    /// example above, and axes in range keep their value.
    /// </summary>
    public Vector3 GetNewVec3()
    {
        Vector3 result = pos;

        if (pos.x > 1000 * MapManager.instance.canvas.scaleFactor - size + Screen.width / 2f)
        {
            result.x = 800 * MapManager.instance.canvas.scaleFactor - size + Screen.width / 2f;
        }
        if(pos.x < -1000 * MapManager.instance.canvas.scaleFactor + size + Screen.width / 2f)
        {
            result.x = -800 * MapManager.instance.canvas.scaleFactor + size + Screen.width / 2f;
        }
        if (pos.y > 500 * MapManager.instance.canvas.scaleFactor - size + Screen.height / 2f)
        {
            result.y = 400 * MapManager.instance.canvas.scaleFactor - size + Screen.height / 2f;
        }
        if (pos.y < -500 * MapManager.instance.canvas.scaleFactor + size + Screen.height / 2f)
        {
            result.y = -400 * MapManager.instance.canvas.scaleFactor + size + Screen.height / 2f;
        }

        return result;
    }

    /// <summary>
    /// Replaces the icon with a fresh prefab loaded from Resources under "Nodes/" plus the enum
    /// name, parented to the icon with position and scale reset.
    /// </summary>
    public void Sync()
    {
        Destroy(nodeIns);
        nodeIns = Instantiate(Resources.Load("Nodes/" + nodeNameEnum.ToString()) as GameObject);
        nodeIns.transform.SetParent(Image_Icon.transform);
        nodeIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        nodeIns.transform.localScale = Vector3.one;

        switch (nodeNameEnum)
        {
            case NodeNameEnum.Node_0_Default:
                // Size falls back to what it already was for kinds not listed.
                size = 65f;
                break;
            case NodeNameEnum.Node_1_Boss:
                size = 165f;
                break;
            case NodeNameEnum.Node_2_Start:
                size = 100f;
                break;
            case NodeNameEnum.Node_3_Chest:
                size = 100f;
                break;
            case NodeNameEnum.Node_4_MiddleBoss:
                size = 100f;
                break;
            case NodeNameEnum.Node_5_Quest:
                size = 100f;
                break;
            case NodeNameEnum.Node_6_Lab:
                size = 100f;
                break;
            case NodeNameEnum.Node_7_Portal:
                size = 100f;
                break;
            default:
                break;
        }
        nodeBaseRect.gameObject.SetActive(true);
        // Scale uses the size getter, which already includes scaleFactor: a boss at scaleFactor
        // 1.5 gets 165*1.5/100 = 2.475.
        nodeBaseRect.localScale = Vector3.one * size / 100f;

        // A node both able and done receives both triggers.
        if (isAble)
        {
            anim.SetTrigger("Node_Selectable");
        }
        if (isDone)
        {
            anim.SetTrigger("Node_Finished");
        }
    }

    /// <summary>
    /// Distance to MapManager's own transform.
    /// </summary>
    public void CalculateDistance_Center()
    {
        distance_Center = Vector3.Distance(MapManager.instance.transform.position, transform.position);
    }
    /// <summary>
    /// Call before a new round of CalculateDistance calls so earlier distances are dropped.
    /// </summary>
    public void ClearLists()
    {
        distanceList.Clear();
        distanceList_Sorted.Clear();
        indexList_Sorted.Clear();
    }
    /// <summary>
    /// The parameter hides the _pos field. The i-th call fills index i of both lists, so callers
    /// must pass points in a fixed order.
    /// </summary>
    public void CalculateDistance(Vector3 _pos)
    {
        distanceList.Add(Vector3.Distance(_pos, transform.position));
        distanceList_Sorted.Add(Vector3.Distance(_pos, transform.position));
    } 
    /// <summary>
    /// Example: distances [5, 2, 8] sort to [2, 5, 8] and give indices [1, 0, 2]. Equal distances
    /// both resolve to the first matching index, because FindIndex stops at the first hit.
    /// </summary>
    public void SortList()
    {
        distanceList_Sorted.Sort();
        indexList_Sorted.Clear();
        for (int i = 0; i < distanceList_Sorted.Count; i++)
        {
            indexList_Sorted.Add(distanceList.FindIndex(a => a == distanceList_Sorted[i]));
        }
    }

    /// <summary>
    /// Asks every line in MapManager.lineList for the node at its other end, and a null answer
    /// means the line does not touch this node.
    /// </summary>
    public void GetLinkedNodeList()
    {
        linkedNodeList.Clear();
        linkedNode = null;
        for(int i = 0; i < MapManager.instance.lineList.Count; i ++)
        {
            linkedNode = MapManager.instance.lineList[i].GetLinkedNode(this);
            if(linkedNode == null)
            {
                continue;
            }
            linkedNodeList.Add(linkedNode);
        }
    }

    /// <summary>
    /// Refreshes the links and returns the first linked node of the given kind, or null.
    /// </summary>
    public Map_Node GetLinkedNode(NodeNameEnum target)
    {
        GetLinkedNodeList();
        for (int i = 0; i < linkedNodeList.Count; i++)
        {
            if (linkedNodeList[i].nodeNameEnum == target)
            {
                return linkedNodeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup, but passes over the excluded node even when it matches the kind.
    /// </summary>
    public Map_Node GetLinkedNodeExcept(NodeNameEnum target, Map_Node except)
    {
        GetLinkedNodeList();
        for (int i = 0; i < linkedNodeList.Count; i++)
        {
            if (linkedNodeList[i] == except)
            {
                continue;
            }
            if (linkedNodeList[i].nodeNameEnum == target)
            {
                return linkedNodeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finished neighbours are left alone, and every other neighbour gets a glow line and becomes
    /// selectable.
    /// </summary>
    public void OpenLinkedNodes()
    {
        GetLinkedNodeList();
        for (int i = 0; i < linkedNodeList.Count; i++)
        {
            if (linkedNodeList[i].isDone)
            {
                continue;
            }
            MapManager.instance.InsLine_Glow(this, linkedNodeList[i]);
            linkedNodeList[i].isAble = true;
        }
    }
    /// <summary>
    /// Clicks are ignored while the full map is open or a save is loading. If the flow is not ready
    /// for the next step, the click only sets isNoWait and no visit happens.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (GameSceneManager.instance.isMapOpen)
        {
            return;
        }
        if (!TimeManager.instance.nowFlow.IsNextAbleCheck())
        {
            TimeManager.instance.nowFlow.isNoWait = true;
            return;
        }
        if (SaveLoadManager.instance.isLoading)
        {
            return;
        }
        TimeManager.instance.nowFlow.isNoWait = false;
        // The visit is saved by list index before ClickWork runs.
        SaveLoadManager.instance.SaveNodeVisit(MapManager.instance.nodeList.FindIndex(a => a == this));
        ClickWork();
    }
    /// <summary>
    /// Helpers are destroyed even when the node is not selectable, and nowNode is set before the
    /// per-kind dispatch.
    /// </summary>
    public void ClickWork()
    {
        GameSceneManager.instance.DestroyHelpers();
        if (!isAble)
        {
            return;
        }
        anim.SetTrigger("Mouse_Out");

        MapManager.instance.nodeInfo.gameObject.SetActive(false);
        MapManager.instance.nowNode = this;
        switch (nodeNameEnum)
        {
            case NodeNameEnum.Node_0_Default:
                MapManager.instance.Setting_Stage();
                break;
            case NodeNameEnum.Node_1_Boss:
                MapManager.instance.Setting_Stage();
                break;
            case NodeNameEnum.Node_2_Start:
                // On the first map level in standard mode, the start node grants a reward instead
                // of building a stage.
                if(GameSceneManager.instance.isStandard && MapManager.instance.nowMap.mapLevel == 0)
                {
                    GameSceneManager.instance.player.Reward();
                }
                else
                {
                    MapManager.instance.Setting_Stage();
                }
                break;
            case NodeNameEnum.Node_3_Chest:
                // Chest, Lab and Portal draw new day and night situation indices. Quest keeps
                // whatever indices it already holds.
                situationIndex_Day = SituationManager.instance.GetSituationIndex(1);
                situationIndex_Night = SituationManager.instance.GetSituationIndex(1);
                MapManager.instance.Setting_Situation();
                break;
            case NodeNameEnum.Node_4_MiddleBoss:
                MapManager.instance.Setting_Stage();
                break;
            case NodeNameEnum.Node_5_Quest:
                MapManager.instance.Setting_Situation();
                break;
            case NodeNameEnum.Node_6_Lab:
                situationIndex_Day = SituationManager.instance.GetSituationIndex(3);
                situationIndex_Night = SituationManager.instance.GetSituationIndex(4);
                MapManager.instance.Setting_Situation();
                break;
            case NodeNameEnum.Node_7_Portal:
                situationIndex_Day = SituationManager.instance.GetSituationIndex(2);
                situationIndex_Night = SituationManager.instance.GetSituationIndex(2);
                MapManager.instance.Setting_Situation();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The info panel sits 300 right and 200 up from the node. The name and description indices
    /// come from the first translation entry for this node kind.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if(nowArea != null)
        {
            nowArea.anim.ResetTrigger("mouseCancel");
            nowArea.anim.SetTrigger("mouseOver");
        }
        anim.SetTrigger("Mouse_Over");

        MapManager.instance.nodeInfo.gameObject.SetActive(true);
        MapManager.instance.nodeInfo.rect.anchoredPosition3D = rect.anchoredPosition3D + new Vector3(300, 200, 0);
        MapManager.instance.nodeInfo.translater_name.index = MapManager.instance.nodeTranslationInfoList.Find(a => a.nodeNameEnum == nodeNameEnum).index_Name;
        MapManager.instance.nodeInfo.translater_name.Sync();
        MapManager.instance.nodeInfo.translater_description.index = MapManager.instance.nodeTranslationInfoList.Find(a => a.nodeNameEnum == nodeNameEnum).index_Description;
        MapManager.instance.nodeInfo.translater_description.Sync();
        // Environment text is appended after the two translator Syncs. A visited area shows its
        // own environment row, and an unvisited one shows row 0.
        if (nowArea != null && nowArea.environmentList.Count != 0)
        {
            if (nowArea.isVisited)
            {
                MapManager.instance.nodeInfo.descriptionText.text += "\n\n";
                MapManager.instance.nodeInfo.descriptionText.text += MapManager.instance.environmentSheet.dataArray[(int)nowArea.environmentEnum].Areaname;
                MapManager.instance.nodeInfo.descriptionText.text += " : ";
                MapManager.instance.nodeInfo.descriptionText.text += MapManager.instance.environmentSheet.dataArray[(int)nowArea.environmentEnum].Description;
            }
            else
            {
                MapManager.instance.nodeInfo.descriptionText.text += "\n\n";
                MapManager.instance.nodeInfo.descriptionText.text += MapManager.instance.environmentSheet.dataArray[0].Areaname;
                MapManager.instance.nodeInfo.descriptionText.text += " : ";
                MapManager.instance.nodeInfo.descriptionText.text += MapManager.instance.environmentSheet.dataArray[0].Description;
            }
        }
    }
    /// <summary>
    /// Undoes OnPointerEnter: swaps the area trigger back and hides the info panel.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (nowArea != null)
        {
            nowArea.anim.ResetTrigger("mouseOver");
            nowArea.anim.SetTrigger("mouseCancel");
        }
        anim.SetTrigger("Mouse_Out");
        MapManager.instance.nodeInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Needs nowArea set. All wrappers are hidden first, and the effects stay invisible until
    /// SetEnvironmentVisible. Each effect goes into the display at index count-1, e.g. three
    /// environments fill masks 0, 1 and 2 of display 2.
    /// </summary>
    public void AddEnvironment()
    {
        for (int i = 0; i < environmentDisplayList.Count; i++)
        {
            environmentDisplayList[i].wrapper.SetActive(false);
        }
        for (int i = 0; i < nowArea.environmentList.Count; i++)
        {
            effectIns = Instantiate(nowArea.environmentList[i].nodeEffect);
            effectIns.transform.SetParent(environmentDisplayList[nowArea.environmentList.Count - 1].GetFolder().transform);
            effectIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            effectIns.transform.localScale = Vector3.one;
            environmentEffectList.Add(effectIns);
        }
    }
}

[System.Serializable]
public class EnvironmentDisplay
{
    public int nowIndex;

    public List<GameObject> maskList;
    public GameObject wrapper;

    public EnvironmentDisplay()
    {
        maskList = new List<GameObject>();
        nowIndex = 0;
    }
    /// <summary>
    /// Returns the next mask and advances, starting from mask 0 and never wrapping back.
    /// </summary>
    public GameObject GetFolder()
    {
        nowIndex++;
        return maskList[nowIndex - 1];
    }
}

[System.Serializable]
public class Map_Triangle
{
    public Map_Area map_Area;
    Vector3 a, b, c;
    public List<Map_Node> nodeList = new List<Map_Node>();
    public List<Vector3> vec3List = new List<Vector3>();
    public float t1, t2;
    public Vector3 test;
    public bool isIn;
    public List<int> checkSame;
    public Map_Triangle()
    {

    }
    /// <summary>
    /// Solves input - n0 = t1*(n2-n0) + t2*(n1-n0). A point lies inside, edges included, when t1
    /// and t2 are in [0,1] and their sum is at most 1. An empty node list returns false.
    /// </summary>
    public bool CheckInside(Vector3 input)
    {
        if (nodeList.Count != 0)
        {
            a = nodeList[2].pos - nodeList[0].pos;
            b = nodeList[1].pos - nodeList[0].pos;
            c = input - nodeList[0].pos;
        }
        else
        {
            return false;
        }
        // Example: n0 (0,0), n1 (0,10), n2 (10,0), input (2,3) gives t2 = 3/10 = 0.3 and t1 = 2/10
        // = 0.2, summing to 0.5, so the point is inside.
        t2 = (c.y - c.x * a.y / a.x) / (-b.x / a.x * a.y + b.y);
        t1 = (c.x - b.x * t2) / a.x;

        if (t1 > 1 || t1 < 0)
        {
            return false;
        }
        if (t2 > 1 || t2 < 0)
        {
            return false;
        }

        if (t1 + t2 > 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// For each area group of node 0 other than this triangle's own group, counts matches in nodes
    /// 1 and 2. Exactly two matches, as when both list that group once, returns true.
    /// </summary>
    public bool IsNoDraw()
    {
        int tempInt = 0;
        for (int i = 0; i < nodeList[0].areaList.Count; i++)
        {
            if (nodeList[0].areaList[i].groupIndex == map_Area.groupIndex)
            {
                continue;
            }
            // The counter restarts for each candidate group.
            tempInt = 0;
            for (int j = 0; j < nodeList[1].areaList.Count; j++)
            {
                if (nodeList[0].areaList[i].groupIndex == nodeList[1].areaList[j].groupIndex)
                {
                    tempInt++;
                }
            }
            for (int j = 0; j < nodeList[2].areaList.Count; j++)
            {
                if (nodeList[0].areaList[i].groupIndex == nodeList[2].areaList[j].groupIndex)
                {
                    tempInt++;
                }
            }

            if (tempInt == 2)
            {
                return true;
            }
        }
        return false;
    }
}
