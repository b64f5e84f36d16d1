/*
 * Generates and runs a seeded map of linked nodes in Unity UI. Start seeds UnityEngine.Random from
 * the save, and Setting loads the map prefab. MakeMap scatters nodes, spaces them, links
 * neighbours, groups them, places start and boss, assigns node kinds, and rebuilds itself through
 * CheckRemake until its checks pass. MakeAreas then splits the nodes into small groups and draws
 * one polygon area per group from Voronoi, hull and helper points. Effect_Nodes reveals the graph
 * ring by ring through TimeManager tasks, while Setting_Stage and Destroy_Stage switch between map
 * and battle and load the next map after a boss.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI.Extensions.Examples;
using UnityEngine.UI.Extensions;
using Random = UnityEngine.Random;

/// <summary>
/// Singleton that owns every generated node, line, group and area of the current map. The nested
/// classes reach those lists through MapManager.instance, so Awake must have run before any of them
/// is used.
/// </summary>
public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Pairs a node with two distances: one to a given position and one to the manager's transform.
    /// The constructor does not create nodeList_Close, so it stays null until assigned.
    /// </summary>
    [Serializable]
    public class NodeInfo
    {
        public Map_Node node;
        public float distance;
        public float distance_center;
        public List<Map_Node> nodeList_Close;

        public NodeInfo(Map_Node _node)
        {
            node = _node;
            distance = 0;
        }
        /// <summary>
        /// Measures from the manager object's own transform position, not from the map folder, so
        /// the result depends on where MapManager.instance sits in the scene.
        /// </summary>
        public void CalculateDistance_Center()
        {
            distance_center = Vector3.Distance(MapManager.instance.transform.position, node.pos);
        }
        public void CalculateDistance(Vector3 _pos)
        {
            distance = Vector3.Distance(_pos, node.pos);
        }
    }
    /// <summary>
    /// A group grown breadth-first over the line graph from node_Start. nodeList holds accepted
    /// nodes, nodeList_Lately is the queue of candidates still to examine, lineList collects every
    /// line touched from an accepted node, and max caps how many nodes may be accepted. index is
    /// the group's position in the manager's groupList and is written into each accepted node's
    /// groupIndex.
    /// </summary>
    [Serializable]
    public class NodeGroup
    {
        public int index; 
        public int life;
        public Map_Node node_Start;
        public Map_Node node_End;
        public List<Map_Node> nodeList;
        public List<Map_Node> nodeList_Lately;
        public List<Map_Line> lineList;

        public int max;
        public Map_Node nowNode;
        public Vector3 centerVec3;

        public NodeGroup(int _index, int _max)
        {
            index = _index;
            max = _max;
            nodeList = new List<Map_Node>();
            nodeList_Lately = new List<Map_Node>();
            lineList = new List<Map_Line>();
        }
        /// <summary>
        /// Averages the positions of the accepted nodes. With an empty nodeList the division is
        /// zero by zero, and every component becomes NaN.
        /// </summary>
        public void Calculate_Center()
        {
            centerVec3 = Vector3.zero;
            for (int i = 0; i < nodeList.Count; i++)
            {
                centerVec3 += nodeList[i].pos;
            }
            centerVec3 /= nodeList.Count;
        }
        /// <summary>
        /// Tears the group down: its lines and nodes are removed from the manager's shared lists
        /// and destroyed, then the group leaves groupList. No other group's index and no other
        /// node's groupIndex is renumbered.
        /// </summary>
        public void Disappear()
        {
            for (int i = lineList.Count - 1; i > -1; i--)
            {
                // A line destroyed elsewhere compares equal to null under Unity's object equality,
                // so it is skipped rather than destroyed twice.
                if (lineList[i] == null)
                    continue;
                MapManager.instance.lineList.Remove(lineList[i]);
                Destroy(lineList[i].gameObject);
            }
            for (int i = nodeList.Count - 1; i > -1; i--)
            {
                MapManager.instance.nodeList.Remove(nodeList[i]); 
                Destroy(nodeList[i].gameObject);
            }
            MapManager.instance.groupList.Remove(this);
        }
        /// <summary>
        /// Processes the queue from its end. While the group holds fewer than max nodes, each
        /// queued node no group owns yet is accepted, stamped with this group's index, and every
        /// line touching it queues the node at its other end. Once the group is full, each unowned
        /// queued node seeds a new group of up to four through MakeArea, so one call can spread
        /// groups over a whole connected map. The method recurses until the queue is empty.
        /// </summary>
        public void NextNodeSearch()
        {
            for (int i = nodeList_Lately.Count - 1; i > -1; i--)
            {
                // Example with max 3: the first call accepts start S and queues its neighbours A
                // and B. The next call walks B, then A, accepting both, so the group is S, B, A.
                // Any unowned node queued after that starts a group of four.
                if (nodeList.Count < max)
                { 
                    nowNode = nodeList_Lately[i];
                    // A node reached twice, or already owned by another group, is discarded here,
                    // which keeps repeated queue entries harmless.
                    if (nowNode.groupIndex != -1)
                    {
                        nodeList_Lately.RemoveAt(i);
                        continue;
                    }
                    nodeList.Add(nodeList_Lately[i]);
                    nodeList_Lately.RemoveAt(i);
                    nowNode.groupIndex = index; 
                }
                else
                {
                    // Full group: only an unowned node starts a new group. node_End takes whatever
                    // nowNode held before nowNode is pointed at the new seed.
                    if (nodeList_Lately[i].groupIndex == -1)
                    {
                        node_End = nowNode;
                        nowNode = nodeList_Lately[i];
                        nodeList_Lately.RemoveAt(i);
                        MapManager.instance.MakeArea(nowNode, 4);
                    }
                    else
                    {
                        nodeList_Lately.RemoveAt(i);
                    }
                    continue;
                }
                // Scans every line in the manager, not only this group's, so the work per accepted
                // node grows with the total line count. Lines are treated as undirected: the
                // start-side and end-side checks queue the opposite end either way.
                for (int j = 0; j < MapManager.instance.lineList.Count; j++)
                {
                    if (MapManager.instance.lineList[j].node_Start == nowNode)
                    {
                        // The neighbour is skipped only when it is already both accepted and
                        // queued. In every other case it is queued again, and the ownership check
                        // above drops the repeats.
                        if (!nodeList.Exists(a => a == MapManager.instance.lineList[j].node_End) || !nodeList_Lately.Exists(a => a == MapManager.instance.lineList[j].node_End))
                        {
                            if (!lineList.Exists(a => a == MapManager.instance.lineList[j]))
                            {
                                lineList.Add(MapManager.instance.lineList[j]);
                            }
                            nodeList_Lately.Add(MapManager.instance.lineList[j].node_End);
                        }
                    }
                    if (MapManager.instance.lineList[j].node_End == nowNode)
                    {
                        if (!nodeList.Exists(a => a == MapManager.instance.lineList[j].node_Start) || !nodeList_Lately.Exists(a => a == MapManager.instance.lineList[j].node_Start))
                        {
                            if (!lineList.Exists(a => a == MapManager.instance.lineList[j]))
                            {
                                lineList.Add(MapManager.instance.lineList[j]);
                            }
                            nodeList_Lately.Add(MapManager.instance.lineList[j].node_Start);
                        }
                    }
                }
            }

            // An empty queue ends the search with node_End set to the last node handled. Otherwise
            // the next call processes the nodes queued during this pass.
            if (nodeList_Lately.Count != 0)
            {
                if (nodeList.Count > max)
                {
                    node_End = nowNode;
                    return;
                }
                NextNodeSearch();
            }
            else
            {
                node_End = nowNode;
            }
        }
    }
    /// <summary>
    /// Container pairing an index with a node list; the constructor creates the empty list.
    /// </summary>
    [Serializable]
    public class NodeArea
    {
        public int index;
        public List<Map_Node> nodeList;

        public NodeArea(int _index)
        {
            index = _index;
            nodeList = new List<Map_Node>();
        }
    }
    /// <summary>
    /// Entry in the standard map pool. The pick loop reads ableIndex at positions 0 to 3, so each
    /// entry needs at least four values.
    /// </summary>
    [Serializable]
    public class StandardMap
    {
        public string mapName;
        public List<int> ableIndex;
    }
    /// <summary>
    /// Entry in the standard boss pool, read the same way as StandardMap: ableIndex needs at least
    /// four values.
    /// </summary>
    [Serializable]
    public class StandardBoss
    {
        public string bossName;
        public List<int> ableIndex;
    }
    [Serializable]
    public class NodeTranslationInfo
    {
        public NodeNameEnum nodeNameEnum;
        public int index_Name;
        public int index_Description;
    }

    /// <summary>
    /// nowMap is the component on the instantiated prefab mapIns. nowMapEnum names that prefab
    /// under Resources/Maps. nowMapSeed reseeds UnityEngine.Random before each map, so the same
    /// seed gives the same sequence of draws.
    /// </summary>
    public Map nowMap;
    public MapNameEnum nowMapEnum;
    public int nowMapSeed;
    public GameObject mapIns;
    public Map_Node nowNode;
    /// <summary>
    /// nodeList holds the visible, playable nodes. nodeList_ForArea holds the outline points used
    /// to draw areas: hidden helper nodes plus, after AddForArea_Nodes, the real nodes too.
    /// </summary>
    public List<Map_Node> nodeList;
    public List<Vector3> nodeVec3List;
    public List<Map_Node> nodeList_ForArea;
    /// <summary>
    /// Traversal queue shared by SetMinFromStartWork and LinkWork; node_Effect is the node
    /// currently being expanded.
    /// </summary>
    public List<Map_Node> nodeList_Effect;
    public Map_Node node_Effect;

    /// <summary>
    /// Scratch lists for CompactNodes: node distances to the manager's position in list order, the
    /// same values sorted, and the node indexes in that sorted order.
    /// </summary>
    public List<int> indexList_CloseToCenter;
    public List<float> distanceList_Center;
    public List<float> distanceList_CenterSorted;

    /// <summary>
    /// Same pattern for MakeAreas, measured from each group's centre to the boss node.
    /// </summary>
    public List<float> distanceList_End;
    public List<float> distanceList_EndSorted;
    public List<int> indexList_EndSorted;
   

    /// <summary>
    /// groupList is rebuilt by GroupNodes and again by MakeAreas, and each group's index equals its
    /// position in the list. InsArea creates areaList entries in the same order, so
    /// areaList[node.groupIndex] finds a node's area.
    /// </summary>
    public List<NodeGroup> groupList;
    public NodeGroup nowGroup;
    /// <summary>
    /// The boss node chosen by SetEnd; MakeAreas measures group centres against it.
    /// </summary>
    public Map_Node endNode;
    public GameObject groupInfoIns;

    /// <summary>
    /// Shared scratch values. center_3 and center_4 are neighbour centroids in CompactNode and
    /// SplitNode, and center is reused by Centerlize, AddForArea_Hull and Centerlize_AfterArea.
    /// distance_center and distance_need hold the measured and the allowed distance in the spacing
    /// and collision steps.
    /// </summary>
    public Vector3 center_3;
    public Vector3 center_4;
    public Vector3 center;
    public float distance_center;
    public float distance_need;

    public int linkMany;
    /// <summary>
    /// Counts filled by LastNodeQuests and checked by CheckRemake; a map with no elite pair or no
    /// lab is rebuilt.
    /// </summary>
    int lastNodeCount;
    int eliteCount = 0;
    /// <summary>
    /// Every line of the map, including glow lines from InsLine_Glow. Node nowLink counters are
    /// kept in step with this list by LinkNode and RemoveCollidedLines.
    /// </summary>
    public List<Map_Line> lineList;
    public GameObject nodeIns;
    public GameObject lineIns;
    public GameObject areaIns;
    public GameObject areaFolder;
    public GameObject lineFolder;
    public GameObject lineFolder_Glow;
    public GameObject nodeFolder;
    public GameObject nodeFolder_NoVisible;
    public UnityEngine.UI.Extensions.Map_Area nowArea;
    public List<UnityEngine.UI.Extensions.Map_Area> areaList;
    public List<Color> tempColor;
    /// <summary>
    /// Unit offsets used by AddForArea_OnlyNodes, scaled by 150, to ring a single-node group with
    /// outline points.
    /// </summary>
    public List<Vector3> onlyNodeVec3List;

    public Timeline_Map timeline_Map;

    public Canvas canvas;
    public List<NodeTranslationInfo> nodeTranslationInfoList;
    public NodeSheet_Original nodeSheet;
    public EnvironmentSheet_Original environmentSheet;

    //Standard

    public int hpBouns;
    /// <summary>
    /// Pools drawn from without replacement by MakeStandardMapList and MakeStandardBossList. The
    /// _Selected lists keep the picks, and standardMapList_Selected is replaced from the save when
    /// loading.
    /// </summary>
    public List<StandardMap> standardMapList;
    public List<StandardBoss> standardBossList;
    public List<int> standardMapList_Selected;
    public List<int> standardBossList_Selected;

    //Instance
    public static MapManager instance;
    

    [Header("Stage ==========================================")]
    public Animator stageAnim;
    public GameObject playerFolder;
    public GameObject enemyFolder;
    public GameObject skyFolder;
    public GameObject cloudFolder;
    public GameObject backgroundFolder;

    public GameObject skyIns;
    public GameObject cloudIns;

    public Animator playerAnim;
    public Animator enemyAnim;
    public Animator skyAnim;
    public Animator cloudAnim;

    public HullDelaunayVoronoi.MapVoronoi2D voronoi;
    public HullDelaunayVoronoi.MapConvexHull2D hull;

    public GameObject mapFolder;

    public NodeInfoUI nodeInfo;

    /// <summary>
    /// Incremented on each MakeMap call, so it also counts the rebuilds made by CheckRemake and
    /// CheckRemake_Area.
    /// </summary>
    public int reCounter = 0;

    private void Awake()
    {
        // Only the first manager to wake becomes the instance; a later one leaves it unchanged.
        if (instance == null) instance = this;
    }
    private void Start()
    {
        // The seed is applied before Setting, so every random draw of map generation, including
        // the standard-mode picks, follows from the saved seed.
        nowMapEnum = SaveLoadManager.instance.startMap;
        nowMapSeed = SaveLoadManager.instance.seed;
        Random.InitState(nowMapSeed);

        Setting();

        // Training hides the map and its button before the other managers are set up.
        if (SaveLoadManager.instance.isTraining)
        {
            mapFolder.SetActive(false);
            GameSceneManager.instance.mapButton.SetActive(false);
        }

        ConditionManager.instance.Setting();
        CardManager.instance.Setting();
        SituationManager.instance.Setting();

        //Sound
        SoundManager.instance.InsBGM(instance.nowMap.bgm, SoundManager.BGMType.BGM_Map, false);
        SoundManager.instance.ToMap();

        //SlotAnim
        GameSceneManager.instance.slotAnim.SetTrigger("SlotFolder_In_Small");
        GameSceneManager.instance.player.Setting();
        SaveLoadManager.instance.SaveCard();

        //Button
        GameSceneManager.instance.seeDeckButton.SetActive(true);
        GameSceneManager.instance.mapButton.SetActive(false);

        //Status
        GameSceneManager.instance.SetStatusAnim(true);

        if (SaveLoadManager.instance.isTraining)
        {
            GameSceneManager.instance.trainingEdit.gameObject.SetActive(true);
            GameSceneManager.instance.seeDeckButton.SetActive(false);
        }

        //Card
        GameSceneManager.instance.cardPack.Setting();

        //TimeLine
        timeline_Map.Setting();

        // When resuming, the saved HP bonus and standard map picks are restored, and the timeline
        // is advanced by the saved number of days after isNoWait is raised on the current flow.
        if (SaveLoadManager.instance.isLoading)
        {
            hpBouns = SaveLoadManager.instance.hpBouns;
            TimeManager.instance.nowFlow.isNoWait = true;
            timeline_Map.TimeFlow(SaveLoadManager.instance.dayPassed);
            standardMapList_Selected = SaveLoadManager.instance.standardMapList;
        }

        GameSceneManager.instance.StatusSync();

        // Standard runs and resumed saves reveal the map at once through Effect_Nodes; a fresh
        // non-standard run plays the cut scene instead.
        if (GameSceneManager.instance.isStandard)
        {
            GameSceneManager.instance.ShowSectorOpening();
            Effect_Nodes();
        }
        else
        {
            if (SaveLoadManager.instance.isLoading)
            {
                Effect_Nodes();
            }
            else
            {
                GameSceneManager.instance.InsCutScene();
            }
        }
    }
    private void Update()
    {

    }

    /// <summary>
    /// Builds the map for nowMapEnum. In standard mode the map list is drawn before the prefab is
    /// loaded, because MakeStandardMapList can replace nowMapEnum. The boss list is drawn
    /// afterwards, so its Standard1 check sees the enum that may just have been set.
    /// </summary>
    private void Setting()
    {
        if (SaveLoadManager.instance.isStandard == 1)
        {
            MakeStandardMapList();
        }
        mapIns = Instantiate(Resources.Load("Maps/" + nowMapEnum.ToString()) as GameObject);
        nowMap = mapIns.GetComponent<Map>();
        MakeStandardBossList();

        if (SaveLoadManager.instance.isStandard == 1)
        {
            GameSceneManager.instance.isStandard = true;
            // For map levels 0 to 3 one extra boss is offered: the saved boss for this level when
            // it is nonzero, otherwise this run's drawn boss for the level, cast to EnemyNameEnum.
            if (nowMap.mapLevel <= 3)
            {
                if (SaveLoadManager.instance.standardBossList[nowMap.mapLevel] != 0)
                {
                    nowMap.ableBossList.Add(SaveLoadManager.instance.standardBossList[nowMap.mapLevel]); 
                }
                else
                {
                    nowMap.ableBossList.Add((EnemyNameEnum)standardBossList_Selected[nowMap.mapLevel]); 
                }
            }
        }
        else
        {
            GameSceneManager.instance.isStandard = false;
        }
        SetMap();
    }

    /// <summary>
    /// True only for the five listed Standard1 maps. MakeStandardBossList draws only for these, and
    /// MakeStandardMapList continues on a load only for these.
    /// </summary>
    bool CheckStandard1()
    {
        if(nowMapEnum == MapNameEnum.Map_16_Standard1_Green || nowMapEnum == MapNameEnum.Map_20_Standard1_Forest || nowMapEnum == MapNameEnum.Map_24_Standard1_Desert || nowMapEnum == MapNameEnum.Map_28_Standard1_Factory || nowMapEnum == MapNameEnum.Map_32_Standard1_Pink)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Draws four bosses without replacement: pick i takes a random remaining entry's ableIndex[i]
    /// and removes that entry, so the pool needs at least four entries. The draws also run when
    /// loading, consuming the same random values a new run would under the same seed, but only a
    /// new run saves them.
    /// </summary>
    void MakeStandardBossList()
    {
        if(!CheckStandard1())
        {
            return;
        }

        int temp = 0;
        for (int i = 0; i < 4; i++)
        {
            temp = Random.Range(0, standardBossList.Count);
            standardBossList_Selected.Add(standardBossList[temp].ableIndex[i]);
            standardBossList.RemoveAt(temp);
        }
        if(SaveLoadManager.instance.isLoading)
        {
            return;
        }
        SaveLoadManager.instance.SaveStandardBoss();
    }

    /// <summary>
    /// Returns when a map already exists, which covers every map change after a boss, and when
    /// resuming on a non-Standard1 map. Otherwise it makes four picks like the boss draw. While
    /// loading, the Random.Range calls still run but nothing is taken, so the sequence advances by
    /// four draws; Start applies the saved list afterwards.
    /// </summary>
    void MakeStandardMapList()
    {
        if (nowMap != null || (SaveLoadManager.instance.isLoading && !CheckStandard1()))
        {
            return;
        }
        standardMapList_Selected.Clear();
        int temp = 0;
        for (int i = 0; i < 4; i++)
        {
            temp = Random.Range(0, standardMapList.Count);
            if(SaveLoadManager.instance.isLoading)
            {
                continue;
            }
            standardMapList_Selected.Add(standardMapList[temp].ableIndex[i]); 
            standardMapList.RemoveAt(temp);
        }
        if (SaveLoadManager.instance.isLoading)
        {
            return;
        }
        // A fifth fixed entry follows the four random picks, so Destroy_Stage can read position
        // mapLevel + 1 for every mapLevel up to 3.
        standardMapList_Selected.Add(36);
        // The enum is the first pick plus one; for example, a first pick of 15 yields the
        // MapNameEnum value 16.
        nowMapEnum = (MapNameEnum)standardMapList_Selected[0] + 1;

        SaveLoadManager.instance.SaveStandardMap();
    }

    /// <summary>
    /// Replays a loaded save after the reveal: each visited node's animator is rebound and the node
    /// is marked done. When any battle count or visit exists, ClickWork runs again on the saved
    /// current node before the save is marked as loaded.
    /// </summary>
    void LoadingWork()
    {
        for(int i = 0; i < SaveLoadManager.instance.visitDoneList.Count; i++)
        {
            nodeList[SaveLoadManager.instance.visitDoneList[i]].anim.Rebind();
            nodeList[SaveLoadManager.instance.visitDoneList[i]].VisitDone();
        }

        if(SaveLoadManager.instance.count_Player != 0 || SaveLoadManager.instance.count_Enemy != 0 || SaveLoadManager.instance.visitDoneList.Count != 0)
        {
            nodeList[SaveLoadManager.instance.nodeIndex].ClickWork();
        }

        SaveLoadManager.instance.LoadingDone();
    }
    /// <summary>
    /// Generation runs with the canvas in overlay mode, where UI world positions are screen pixels
    /// and match the Screen.width and Screen.height centres used by the area steps. Camera mode is
    /// restored afterwards, and old lines are destroyed before any node is placed.
    /// </summary>
    void SetMap()
    {
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        DestroyLines();
        MakeMap();
        MakeAreas();
        InsCloud();
        InsSky();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        System.GC.Collect();
        if (!SaveLoadManager.instance.isLoading)
        {
            // The saved map id is the second underscore-separated piece of the instance name. A
            // prefab named Map_16_Standard1_Green gives the instance Map_16_Standard1_Green(Clone)
            // and the id 16. The repeated separator chars act as a single underscore.
            SaveLoadManager.instance.SaveMap(int.Parse(mapIns.name.Split(new char[] { '_', '_', '_' })[1]), nowMapSeed);
        }
    }

    /// <summary>
    /// Turns the current node into a story event: its enemy is cleared, and the situation index is
    /// picked by whether the timeline is in day or night.
    /// </summary>
    public void Setting_Situation()
    {
        SituationManager.instance.situationFolder.SetActive(true);
        nowNode.enemyNameEnum = EnemyNameEnum.Null;

        if (timeline_Map.GetDayType() == Timeline_Map.DayType.Day)
        {
            SituationManager.instance.nowIndex = nowNode.situationIndex_Day;
        }
        else
        {
            SituationManager.instance.nowIndex = nowNode.situationIndex_Night;
        }

        SituationManager.instance.Sync();
    }

    /// <summary>
    /// Replaces any previous cloud instance and zeroes its local placement under the folder. When
    /// the map is built at night, the night transition fires so the clouds match the time.
    /// </summary>
    public void InsCloud()
    {
        if (cloudIns != null)
            Destroy(cloudIns);
        cloudIns = Instantiate(nowMap.cloudPrefab);
        cloudIns.transform.SetParent(cloudFolder.transform);
        cloudIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        cloudIns.transform.localPosition = Vector3.zero;
        cloudAnim = cloudIns.GetComponentInChildren<Animator>();
        if (timeline_Map.GetDayType() == Timeline_Map.DayType.Night)
        {
            cloudAnim.SetTrigger("Cloud_DayToNight");
        }
    }
    /// <summary>
    /// Same replacement and night handling as InsCloud, for the sky.
    /// </summary>
    public void InsSky()
    {
        if (skyIns != null)
            Destroy(skyIns);
        skyIns = Instantiate(nowMap.skyPrefab);
        skyIns.transform.SetParent(skyFolder.transform);
        skyIns.transform.localRotation = Quaternion.Euler(Vector3.zero);
        skyIns.transform.localPosition = Vector3.zero;
        skyAnim = skyIns.GetComponentInChildren<Animator>();
        if(timeline_Map.GetDayType() == Timeline_Map.DayType.Night)
        {
            skyAnim.SetTrigger("Sky_DayToNight");
        }
    }

    /// <summary>
    /// Finds the current node's area through areaList[groupIndex], which relies on areas being
    /// created in group order. Day and night instantiate different background prefabs.
    /// </summary>
    public void InsBackground()
    {
        if (timeline_Map.GetDayType() == Timeline_Map.DayType.Day)
        {
            nowMap.backgroundIns = Instantiate(areaList[nowNode.groupIndex].areaInfo.backGroundPrefab_Day);
        }
        if (timeline_Map.GetDayType() == Timeline_Map.DayType.Night)
        {
            nowMap.backgroundIns = Instantiate(areaList[nowNode.groupIndex].areaInfo.backGroundPrefab_Night);
        }

        nowMap.backgroundIns.transform.SetParent(backgroundFolder.transform);
        nowMap.backgroundIns.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Breadth-first hop count from the start nodes. isVisible on nodes and lines is cleared and
    /// reused as the visited mark, the start nodes are queued with minFromStart 0, and
    /// SetMinFromStartWork expands them.
    /// </summary>
    void SetMinFromStart()
    {
        for(int i = 0; i < nodeList_Effect.Count;i++)
        {
            nodeList_Effect[i].isVisible = false;
        }
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].isVisible = false;
        }
        nodeList_Effect.Clear();
        for(int i = 0; i < nodeList.Count;i++)
        {
            if(nodeList[i].nodeNameEnum == NodeNameEnum.Node_2_Start)
            {
                nodeList_Effect.Add(nodeList[i]);
                nodeList[i].minFromStart = 0;
            }
        }
        SetMinFromStartWork();
    }

    /// <summary>
    /// Each call expands every queued node not yet visited. Nodes appended during the pass sit
    /// above the index being walked, so they wait for the next call; one call is roughly one ring
    /// of hops. A minFromStart of 0 counts as unmeasured: start S at 0 gives neighbour A the value
    /// 1, and A gives B the value 2. Recursion stops when a pass finds no unvisited node.
    /// </summary>
    void SetMinFromStartWork()
    {
        bool isDone = false;
        for(int i = nodeList_Effect.Count - 1; i > -1; i--)
        {
            if (nodeList_Effect[i].isVisible == true) continue;
            isDone = true;
            node_Effect = nodeList_Effect[i];
            node_Effect.GetLinkedNodeList();
            node_Effect.isVisible = true;
            for (int j = 0; j < lineList.Count; j++)
            {
                if (lineList[j].isVisible == true) continue;
                if (lineList[j].node_Start == node_Effect)
                {
                    nodeList_Effect.Add(lineList[j].node_End);
                    if (lineList[j].node_End.minFromStart == 0)
                    {
                        lineList[j].node_End.minFromStart = lineList[j].node_Start.minFromStart + 1;
                    }
                }
                if (lineList[j].node_End == node_Effect)
                {
                    // The line is flipped so node_Start is the node being expanded, which lets the
                    // same depth rule as above apply.
                    lineList[j].SwapStartEnd();
                    nodeList_Effect.Add(lineList[j].node_End);
                    if (lineList[j].node_End.minFromStart == 0)
                    {
                        lineList[j].node_End.minFromStart = lineList[j].node_Start.minFromStart + 1;
                    }
                }
            }
        }
        if (isDone)
        {
            SetMinFromStartWork();
        }
    }

    /// <summary>
    /// Starts the animated reveal. It uses the same traversal as SetMinFromStart, but each ring is
    /// one TimeManager task followed by a 0.7 second wait.
    /// </summary>
    public void Effect_Nodes()
    {
        for (int i = 0; i < nodeList_Effect.Count; i++)
        {
            nodeList_Effect[i].isVisible = false;
        }
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].isVisible = false;
        }
        nodeList_Effect.Clear();
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_2_Start)
            {
                nodeList_Effect.Add(nodeList[i]);
            }
        }
        TimeManager.instance.nowFlow.AddTask(LinkWork);
        TimeManager.instance.nowFlow.WaitFor(0.7f);
    }
    /// <summary>
    /// Expands the queued unvisited nodes, plays their appear animation, and draws each line found
    /// from them as a dotted, linked line. While a pass finds work, another LinkWork is queued.
    /// After the last pass of a resumed game, LoadingWork is queued instead.
    /// </summary>
    void LinkWork()
    {
        bool isDone = false;
        for (int i = nodeList_Effect.Count - 1; i > -1; i--)
        {
            if (nodeList_Effect[i].isVisible == true) continue;
            isDone = true;
            node_Effect = nodeList_Effect[i];
            node_Effect.GetLinkedNodeList();
            node_Effect.isVisible = true;
            node_Effect.anim.SetTrigger("Initialize");
            for (int j = 0; j < lineList.Count; j++)
            {
                if (lineList[j].isVisible == true) continue;
                if (lineList[j].node_Start == node_Effect)
                {
                    lineList[j].SetDotLine();
                    lineList[j].SetLink();
                    nodeList_Effect.Add(lineList[j].node_End);
                }
                if (lineList[j].node_End == node_Effect)
                {
                    lineList[j].SwapStartEnd();
                    lineList[j].SetDotLine();
                    lineList[j].SetLink();
                    nodeList_Effect.Add(lineList[j].node_End);
                }
            }
        }
        if (isDone)
        {
            TimeManager.instance.nowFlow.AddTask(LinkWork);
        }
        else
        {
            if(SaveLoadManager.instance.isLoading)
            {
                TimeManager.instance.nowFlow.AddTask(LoadingWork);
            }
        }
        TimeManager.instance.nowFlow.WaitFor(0.7f);
    }

    /// <summary>
    /// Switches from map to battle for nowNode. The battle tutorial shows only when it was not done
    /// yet and the first achievement entry is false.
    /// </summary>
    public void Setting_Stage()
    {
        if (!SaveLoadManager.instance.isTutorialDone_Battle && !SaveLoadManager.instance.achievementList[0])
        {
            GameSceneManager.instance.tutorial_Battle.SetActive(true);
            SaveLoadManager.instance.isTutorialDone_Battle = true;
        }

        SoundManager.instance.ToBattle();
        SoundManager.instance.InsBGM(BGMNameEnum.BGM_1_BattleBasic, SoundManager.BGMType.BGM_Battle, false);

        GameSceneManager.instance.isBattleNow = true;
        GameSceneManager.instance.battleFolder.SetActive(true);

        GameSceneManager.instance.seeDeckButton.SetActive(false);
        GameSceneManager.instance.mapButton.SetActive(true);

        GameSceneManager.instance.log.gameObject.SetActive(true);
        GameSceneManager.instance.slotAnim.SetTrigger("SlotFolder_SmallToBig");
        stageAnim.ResetTrigger("MainStage_Out");
        stageAnim.SetTrigger("MainStage_In");

        GameSceneManager.instance.SetStatusAnim(false);

        InsBackground();

        GameSceneManager.instance.player.HealthSetting();

        // The enemy prefab is loaded by its enum name from Resources/Enemys. Its index is the
        // second underscore-separated piece of the instance name, parsed as with the map id.
        nowMap.enemy = Instantiate(Resources.Load("Enemys/"+nowNode.enemyNameEnum.ToString()) as GameObject).GetComponent<Character>(); 
        GameSceneManager.instance.enemy = nowMap.enemy;
        GameSceneManager.instance.enemy.enemyIndex = int.Parse(GameSceneManager.instance.enemy.gameObject.name.Split(new char[] { '_', '_', '_', '_' })[1]);
        // For the enemy whose parsed index is 347, the player's 3D prefab is copied onto the
        // enemy, so Setting_Character spawns the player's model on both sides.
        if(GameSceneManager.instance.enemy.enemyIndex == 347)
        {
            GameSceneManager.instance.enemy.prefab_3D = GameSceneManager.instance.player.prefab_3D;
        }
        // A node with fixed card packs rebuilds the enemy preset's card data once and then adds
        // each pack; nodes without them leave the preset unchanged.
        if(nowNode.cardPackInfoList_Fixed.Count != 0)
        {
            nowMap.enemy.preset.MakeCardDataList();
        }
        for (int i = 0; i < nowNode.cardPackInfoList_Fixed.Count; i++)
        {
            nowMap.enemy.preset.AddCard(nowNode.cardPackInfoList_Fixed[i]);
        }

        mapFolder.SetActive(false);
        timeline_Map.anim.SetTrigger("MapTimeline_Out");

        ConditionManager.instance.Clear();

        // Character creation is queued on the current flow instead of running here.
        TimeManager.instance.nowFlow.AddTask(Setting_Character);
    }

    /// <summary>
    /// Spawns enemy and player models under their folders with zeroed local placement, and copies
    /// each model's CharacterInfo animator data onto the character. Both stay inactive until
    /// Show_Character. The current area's environment starts before GameSceneManager.Setting.
    /// </summary>
    void Setting_Character()
    {
        nowMap.enemyIns = Instantiate(GameSceneManager.instance.enemy.prefab_3D);
        GameSceneManager.instance.enemy.characterInfo = nowMap.enemyIns.GetComponent<CharacterInfo>();
        GameSceneManager.instance.enemy.anim = GameSceneManager.instance.enemy.characterInfo.anim;
        GameSceneManager.instance.enemy.animInfoList = GameSceneManager.instance.enemy.characterInfo.animInfoList;
        nowMap.enemyIns.transform.SetParent(enemyFolder.transform);
        nowMap.enemyIns.transform.localPosition = Vector3.zero;
        nowMap.enemyIns.transform.localRotation = Quaternion.Euler(Vector3.zero);

        nowMap.playerIns = Instantiate(GameSceneManager.instance.player.prefab_3D);
        GameSceneManager.instance.player.characterInfo = nowMap.playerIns.GetComponent<CharacterInfo>();
        GameSceneManager.instance.player.anim = GameSceneManager.instance.player.characterInfo.anim;
        GameSceneManager.instance.player.animInfoList = GameSceneManager.instance.player.characterInfo.animInfoList;
        nowMap.playerIns.transform.SetParent(playerFolder.transform);
        nowMap.playerIns.transform.localPosition = Vector3.zero;
        nowMap.playerIns.transform.localRotation = Quaternion.Euler(Vector3.zero);

        nowMap.enemyIns.gameObject.SetActive(false);
        nowMap.playerIns.gameObject.SetActive(false);

        playerAnim = nowMap.playerIns.GetComponentInChildren<Animator>();
        enemyAnim = nowMap.enemyIns.GetComponentInChildren<Animator>();

        instance.areaList[nowNode.groupIndex].EnvironmentStartWork();

        GameSceneManager.instance.Setting();
    }
    public void Show_Character()
    {
        nowMap.enemyIns.gameObject.SetActive(true);
        nowMap.playerIns.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Runs the Voronoi step and turns each output vertex into a hidden helper node with size 0 and
    /// groupIndex -1. Each helper stores the three nodes of its Delaunay triangle, which InsArea
    /// reads to decide which areas share the vertex.
    /// </summary>
    public void AddForArea_Voronoi()
    {
        voronoi.OutputWork();

        for (int i = 0; i < voronoi.outputList_Node.Count; i++)
        {
            nodeIns = Instantiate(Resources.Load("Prefabs/Node") as GameObject);
            nodeIns.transform.SetParent(nodeFolder_NoVisible.transform);
            nodeIns.transform.position = new Vector3(voronoi.outputList_Node[i].x, voronoi.outputList_Node[i].y , 0);
            nodeIns.transform.localScale = Vector3.one;
            nodeIns.GetComponent<Map_Node>().nodeNameEnum = NodeNameEnum.Node_0_Default;
            nodeIns.GetComponent<Map_Node>().size = 0;
            nodeIns.GetComponent<Map_Node>().groupIndex = -1;
            nodeIns.GetComponent<Map_Node>().delaunayNodeList.Add(voronoi.outputList_Node0[i]);
            nodeIns.GetComponent<Map_Node>().delaunayNodeList.Add(voronoi.outputList_Node1[i]);
            nodeIns.GetComponent<Map_Node>().delaunayNodeList.Add(voronoi.outputList_Node2[i]);
            nodeList_ForArea.Add(nodeIns.GetComponent<Map_Node>());
        }
    }
    /// <summary>
    /// Helpers outside the map are moved to GetNewVec3 rather than removed, so they stay in
    /// nodeList_ForArea.
    /// </summary>
    public void RemoveForArea_CheckMapOut()
    {
        for (int i = nodeList_ForArea.Count - 1; i > -1; i--)
        {
            if (nodeList_ForArea[i].CheckMapOut())
            {
                nodeList_ForArea[i].transform.position = nodeList_ForArea[i].GetNewVec3();
            }
        }
    }
    /// <summary>
    /// Each convex hull point becomes a helper pushed outward from the screen centre by that
    /// point's size. On a 2560 by 1440 screen, a point at (1380, 720) with size 50 lies along (1,
    /// 0) from the centre (1280, 720), giving a helper at (1430, 720). isFromHull makes InsArea
    /// assign it by its nearest node.
    /// </summary>
    public void AddForArea_Hull()
    {
        hull.OutputWork();
        center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        for (int i = 0; i < hull.outputList_Node.Count; i++)
        {
            nodeIns = Instantiate(Resources.Load("Prefabs/Node") as GameObject);
            nodeIns.transform.SetParent(nodeFolder_NoVisible.transform);
            nodeIns.transform.position = new Vector3(hull.outputList_Node[i].pos.x, hull.outputList_Node[i].pos.y) + Vector3.Normalize(hull.outputList_Node[i].pos - (Vector2)center) * hull.outputList_Node[i].size;
            nodeIns.transform.localScale = Vector3.one;
            nodeIns.GetComponent<Map_Node>().nodeNameEnum = NodeNameEnum.Node_0_Default;
            nodeIns.GetComponent<Map_Node>().size = 0;
            nodeIns.GetComponent<Map_Node>().isFromHull = true;
            nodeList_ForArea.Add(nodeIns.GetComponent<Map_Node>());
        }
    }
    /// <summary>
    /// First measures each helper against the real nodes, so indexList_Sorted[0] is the nearest
    /// real node for InsArea. Then every Voronoi helper whose three triangle corners all belong to
    /// one group is destroyed, leaving only vertices that touch two or more groups. Hull helpers
    /// and helpers without triangle data are kept.
    /// </summary>
    public void RemoveForArea_ThreeSame()
    {
        for (int i = 0; i < nodeList_ForArea.Count; i++)
        {
            CalculateCloseNode_ForArea(i);
        }
        for (int i = nodeList_ForArea.Count - 1; i > -1; i--)
        {
            if (nodeList_ForArea[i].isFromHull) continue;
            if (nodeList_ForArea[i].delaunayNodeList.Count == 0) continue;
            if (nodeList_ForArea[i].delaunayNodeList[0].groupIndex == nodeList_ForArea[i].delaunayNodeList[1].groupIndex && nodeList_ForArea[i].delaunayNodeList[1].groupIndex == nodeList_ForArea[i].delaunayNodeList[2].groupIndex)
            {
                Destroy(nodeList_ForArea[i].gameObject);
                nodeList_ForArea.RemoveAt(i);
            }
        }
    }
    /// <summary>
    /// Real nodes join the outline pool. Because their groupIndex is set, InsArea gives each one to
    /// its own group only.
    /// </summary>
    public void AddForArea_Nodes()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList_ForArea.Add(nodeList[i]);
        }
    }
    /// <summary>
    /// For each group holding a single node, one helper per entry of onlyNodeVec3List is placed at
    /// 150 times that offset from the node and tagged with the group's index. An offset of (1, 0)
    /// around a node at (500, 300) gives (650, 300).
    /// </summary>
    public void AddForArea_OnlyNodes()
    {
        for(int i = 0; i < groupList.Count; i++)
        {
            if(groupList[i].nodeList.Count == 1)
            {
                for(int j = 0; j < onlyNodeVec3List.Count; j++)
                {
                    nodeIns = Instantiate(Resources.Load("Prefabs/Node") as GameObject);
                    nodeIns.transform.SetParent(nodeFolder_NoVisible.transform);
                    nodeIns.transform.position = new Vector3(groupList[i].nodeList[0].pos.x + 150 * onlyNodeVec3List[j].x, groupList[i].nodeList[0].pos.y + 150 * onlyNodeVec3List[j].y, 0);
                    nodeIns.transform.localScale = Vector3.one;
                    nodeIns.GetComponent<Map_Node>().nodeNameEnum = NodeNameEnum.Node_0_Default;
                    nodeIns.GetComponent<Map_Node>().size = 0;
                    nodeIns.GetComponent<Map_Node>().groupIndex = groupList[i].index;
                    nodeList_ForArea.Add(nodeIns.GetComponent<Map_Node>());
                }
            }
        }
    }

    /// <summary>
    /// For each area, and each node of another group lying inside its polygon, that node's area is
    /// moved just after the containing area in sibling order, so Unity UI draws it on top, and is
    /// marked isOrderFixed. Each move uses the current sibling indexes, so later moves can override
    /// earlier ones.
    /// </summary>
    public void OrderAreas()
    {
        UnityEngine.UI.Extensions.Map_Area tempArea = null;

        for (int j = 0; j < areaList.Count; j++)
        {
            for (int z = 0; z < nodeList.Count; z++)
            {
                if (areaList[j].groupIndex == nodeList[z].groupIndex) continue;
                if(areaList[j].isInsidePoint(nodeList[z].pos))
                {
                    tempArea = null;
                    tempArea = areaList.Find(a=>a.groupIndex == nodeList[z].groupIndex);
                    if (tempArea == null) continue;
                    tempArea.gameObject.transform.SetSiblingIndex(areaList[j].gameObject.transform.GetSiblingIndex() + 1);
                    tempArea.isOrderFixed = true;
                }
            }
        }
    }
    /// <summary>
    /// Creates the UI area for one group and gathers its outline points. Hull helpers join when
    /// their nearest real node is in the group. Points with a groupIndex (real nodes and
    /// single-node rings) join only their own group. Voronoi helpers join when any of their three
    /// triangle nodes is in the group, so across calls one vertex is shared by every group among
    /// its corners and records each such area.
    /// </summary>
    public void InsArea(NodeGroup nodeGroup)
    {
        nodeGroup.Calculate_Center();
        areaIns = Instantiate(Resources.Load("Prefabs/Area") as GameObject, mapFolder.transform);
        areaIns.transform.SetParent(areaFolder.transform);
        areaIns.transform.localScale = Vector3.one;
        nowArea = areaIns.GetComponent<UnityEngine.UI.Extensions.Map_Area>();
        nowArea.centerPos = nodeGroup.centerVec3;
        for (int i = 0; i < nodeList_ForArea.Count; i++)
        {
            if(nodeList_ForArea[i].isFromHull)
            {
                if(nodeList[nodeList_ForArea[i].indexList_Sorted[0]].groupIndex == nodeGroup.index)
                {
                    nowArea.nodeList_ForArea.Add(nodeList_ForArea[i]);
                    nodeList_ForArea[i].areaList.Add(nowArea);
                }
            }
            else if(nodeList_ForArea[i].groupIndex != -1)
            {
                if (nodeList_ForArea[i].groupIndex == nodeGroup.index)
                {
                    nowArea.nodeList_ForArea.Add(nodeList_ForArea[i]);
                }
            }
            else if (nodeList_ForArea[i].delaunayNodeList[0].groupIndex == nodeGroup.index)
            {
                nowArea.nodeList_ForArea.Add(nodeList_ForArea[i]);
                nodeList_ForArea[i].areaList.Add(nowArea);
            }
            else if (nodeList_ForArea[i].delaunayNodeList[1].groupIndex == nodeGroup.index)
            {
                nowArea.nodeList_ForArea.Add(nodeList_ForArea[i]);
                nodeList_ForArea[i].areaList.Add(nowArea);
            }
            else if (nodeList_ForArea[i].delaunayNodeList[2].groupIndex == nodeGroup.index)
            {
                nowArea.nodeList_ForArea.Add(nodeList_ForArea[i]);
                nodeList_ForArea[i].areaList.Add(nowArea);
            }
            else
            {
                continue;
            }
        }
        // Area visuals cycle through the map's list by group index; with five entries, group 7
        // uses entry 2.
        nowArea.areaInfo = nowMap.areaInfoList[nodeGroup.index % nowMap.areaInfoList.Count];
        nowArea.image.sprite = nowArea.areaInfo.sprite;
        nowArea.groupIndex = nodeGroup.index;
        areaList.Add(nowArea);
        // Every node of the group points back to its new area, which InsEnvironment reads later.
        for (int i = 0; i < nodeList.Count; i++)
        {
            if(nodeList[i].groupIndex == nowArea.groupIndex)
            {
                nodeList[i].nowArea = nowArea;
            }
        }
        nowArea.Setting();
    }

    public void TimeFlow()
    {
        timeline_Map.TimeFlow(true);
    }

    /// <summary>
    /// Leaves battle and returns to the map. In training it stops after reopening the edit panel.
    /// Otherwise the node is marked visited; a middle boss then opens a fixed situation, and a boss
    /// builds the next map.
    /// </summary>
    public void Destroy_Stage()
    {
        if(GameSceneManager.instance.enemy != null) Destroy(nowMap.enemy.gameObject);
        Destroy(nowMap.backgroundIns);
        Destroy(nowMap.playerIns);
        Destroy(nowMap.enemyIns);

        GameSceneManager.instance.enemy = null;
        GameSceneManager.instance.player.Setting();
        GameSceneManager.instance.battleFolder.SetActive(false);
        GameSceneManager.instance.slotAnim.SetTrigger("SlotFolder_BigToSmall");

        areaList[nowNode.groupIndex].EnvironmentEndWork();

        stageAnim.ResetTrigger("MainStage_In");
        stageAnim.SetTrigger("MainStage_Out");

        //Sound
        SoundManager.instance.ToMap();
        SoundManager.instance.InsBGM(instance.nowMap.bgm, SoundManager.BGMType.BGM_Map, false);

        GameSceneManager.instance.SetStatusAnim(true);
        GameSceneManager.instance.StatusSync();

        if (!SaveLoadManager.instance.isTraining)
        {
            mapFolder.SetActive(true);
        }
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].anim.SetTrigger("Node_Normal");
        }
        timeline_Map.anim.SetTrigger("MapTimeline_In");
        if (SaveLoadManager.instance.isTraining)
        {
            GameSceneManager.instance.trainingEdit.gameObject.SetActive(true);
            return;
        }
        // Time advances only after nodes other than middle boss and boss.
        if (nowNode.nodeNameEnum != NodeNameEnum.Node_4_MiddleBoss && nowNode.nodeNameEnum != NodeNameEnum.Node_1_Boss)
        {
            TimeFlow();
        }
        if (!SaveLoadManager.instance.isTraining)
        {
            GameSceneManager.instance.seeDeckButton.SetActive(true);
        }
        GameSceneManager.instance.mapButton.SetActive(false);

        if (GameSceneManager.instance.isNewCard)
        {
            GameSceneManager.instance.isNewCard = false;
            GameSceneManager.instance.SetNewCardAnim();
        }

        nowNode.VisitDone();

        if (nowNode == null) return;
        if (nowNode.nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss)
        {
            SituationManager.instance.situationFolder.SetActive(true);
            nowNode.enemyNameEnum = EnemyNameEnum.Null;
            SituationManager.instance.nowIndex = SituationManager.instance.GetSituationIndex(33);
            SituationManager.instance.Sync();
        }
        if (nowNode.nodeNameEnum == NodeNameEnum.Node_1_Boss)
        {
            // A next map index of 0 is replaced by the standard pick for the following level. As
            // in MakeStandardMapList, the enum is that index plus one.
            if(nowMap.nextMapIndex == 0)
            {
                nowMap.nextMapIndex = standardMapList_Selected[nowMap.mapLevel + 1];
            }
            nowMapEnum = (MapNameEnum)(nowMap.nextMapIndex + 1);
            // The seed moves on by one and Random is reseeded, so the next map comes from a new
            // but reproducible sequence. Setting runs again while nowMap is still set, which makes
            // MakeStandardMapList return without redrawing.
            nowMapSeed++;
            Random.InitState(nowMapSeed);
            Setting();
            SoundManager.instance.InsBGM(instance.nowMap.bgm, SoundManager.BGMType.BGM_Map, true);

            SaveLoadManager.instance.SaveCard();

            timeline_Map.Setting();

            SituationManager.instance.situationFolder.SetActive(true);
            nowNode.enemyNameEnum = EnemyNameEnum.Null;
            SituationManager.instance.nowIndex = SituationManager.instance.GetSituationIndex(34);
            SituationManager.instance.Sync();
            if (GameSceneManager.instance.isStandard)
            {
                GameSceneManager.instance.ShowSectorOpening();
            }

            Effect_Nodes();
        }
    }
    
    /// <summary>
    /// Brings the map back, optionally as the last sibling so it draws above other UI. Each node's
    /// animation is reset and all nodes are resynced.
    /// </summary>
    public void Show_Map(bool isWithSiblingChange)
    {
        if (isWithSiblingChange)
        {
            mapFolder.transform.SetAsLastSibling();
        }
        mapFolder.SetActive(true);
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].anim.SetTrigger("Node_Normal");
        }
        timeline_Map.anim.SetTrigger("MapTimeline_In");
        SyncNodes();
    }
    /// <summary>
    /// Hides the map and returns it to sibling position 1.
    /// </summary>
    public void Hide_Map()
    {
        mapFolder.SetActive(false);
        mapFolder.transform.SetSiblingIndex(1);
    }
    /// <summary>
    /// Full generation pipeline, where order matters. Nodes are scattered, pulled together by
    /// CompactNodes, pushed apart by five SplitNodes passes, centred, and pruned where they
    /// overlap. Lines are then built and pruned, groups found, the start placed in the largest
    /// group, other groups linked in, nodes regrouped from the start, and hop counts measured. The
    /// boss goes on the farthest node before node kinds are assigned. CheckRemake ends the call and
    /// rebuilds from scratch, recursively, until its checks pass.
    /// </summary>
    public void MakeMap()
    {
        reCounter++;

        DestroyAreas();
        DestroyNodes();
        InsNodes();
        CompactNodes();
        SplitNodes();
        SplitNodes();
        SplitNodes();
        SplitNodes();
        SplitNodes();
        Centerlize();
        // Sorted neighbour distances must be fresh here, because RemoveCollidedNodes reads them
        // without recomputing.
        CalculateCloseNodes();
        RemoveCollidedNodes();
        DestroyLines();
        LinkNodes();
        RemoveCollidedLines();
        // The first grouping starts only from nodes with one link, so SetStart picks an endpoint
        // of the largest group.
        GroupNodes(true);
        SetStart();
        LinkNodes_OneLink();
        RemoveCollidedLines();
        // Regrouping starts from the start node, so its group is index 0. Any node still
        // unconnected to it forms another group, which CheckRemake rejects.
        GroupNodes(false);
        SetMinFromStart();
        SetEnd();
        SyncNodes();
        SetSpecialNode();
        SetNodeEnemys();
        SyncNodes();
        LastNodeQuests();

        // Extra node kinds by map level. Level 0 adds an elite quest and level 1 adds random
        // quests. Higher levels add portals near the elite, next to the boss and on the most
        // linked node, plus random quests.
        if (nowMap.mapLevel == 0)
        {
            EliteQuest();
        }
        else if(nowMap.mapLevel == 1)
        {
            RandomQuest();

        }
        else
        {
            ElitePortal();
            BossPortal();
            MostLinkPortal();
            RandomQuest();
        }

        CheckRemake();
    }

    /// <summary>
    /// Assigns enemies round-robin to plain nodes in list order. With three able enemies, the 1st,
    /// 4th and 7th plain nodes get the first enemy.
    /// </summary>
    void SetNodeEnemys()
    {
        int tempIndex = 0;

        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum != NodeNameEnum.Node_0_Default) continue;
            nodeList[i].enemyNameEnum = nowMap.ableEnemyList[tempIndex];

            tempIndex++;
            if(tempIndex >= nowMap.ableEnemyList.Count)
            {
                tempIndex = 0;
            }
        }
    }

    /// <summary>
    /// For each special node entry, the first plain node whose link count equals the entry's
    /// linkMany takes that kind. Entries with no matching node are skipped.
    /// </summary>
    void SetSpecialNode()
    {
        for (int j = 0; j < nowMap.specialNodeList.Count; j++)
        { 
            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].nodeNameEnum != NodeNameEnum.Node_0_Default) continue;
                if (nodeList[i].nowLink == nowMap.specialNodeList[j].linkMany)
                {
                    nodeList[i].nodeNameEnum = nowMap.specialNodeList[j].nodeName;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the map when no elite pair or no lab was placed, when the nodes are not one
    /// connected group, or when any node lies outside the map. Each rebuild calls MakeMap, which
    /// ends in another CheckRemake, so generation repeats until all checks pass.
    /// </summary>
    public void CheckRemake()
    {
        if (eliteCount == 0)
        {
            MakeMap();
            return;
        }
        if (lastNodeCount == 0)
        {
            MakeMap();
            return;
        }
        if (groupList.Count != 1)
        {
            MakeMap();
            return;
        }
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].CheckMapOut())
            {
                MakeMap();
                return;
            }
        }
    }

    /// <summary>
    /// Rebuilds map and areas when a node of one group lies inside another group's area while its
    /// own area is drawn below that area.
    /// </summary>
    public void CheckRemake_Area()
    {
        UnityEngine.UI.Extensions.Map_Area tempArea = null;
        for (int j = 0; j < areaList.Count; j++)
        {
            for (int z = 0; z < nodeList.Count; z++)
            {
                if (areaList[j].groupIndex == nodeList[z].groupIndex) continue;
                if (areaList[j].isInsidePoint(nodeList[z].pos))
                {
                    tempArea = null;
                    tempArea = areaList.Find(a => a.groupIndex == nodeList[z].groupIndex);
                    if (tempArea == null) continue;
                    if (tempArea.gameObject.transform.GetSiblingIndex() < areaList[j].gameObject.transform.GetSiblingIndex())
                    {
                        MakeMap();
                        MakeAreas();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys every line object and empties the list; node link counts are not changed here.
    /// </summary>
    public void DestroyLines()
    {
        for (int i = lineList.Count - 1; i > -1; i--)
        {
            Destroy(lineList[i].gameObject);
        }
        lineList.Clear();
    }
    /// <summary>
    /// Gives each node at most one new line, to its nearest node not already joined to it.
    /// </summary>
    public void LinkNodes()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            LinkNode(i, false);
        }
    }
    /// <summary>
    /// For every node with exactly two links, adds one line to its nearest node in a different
    /// group.
    /// </summary>
    public void LinkNodesIsDiff()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nowLink == 2)
            {
                LinkNode(i, true);
            }
        }
    }
    /// <summary>
    /// Finds the largest group, then for each other group the member closest to any node of the
    /// largest group. That member is linked to its nearest node outside its own group, which need
    /// not be in the largest group. The largest group's list position is compared with each group's
    /// index; the two agree because GroupNodes clears groupList before numbering.
    /// </summary>
    public void LinkNodes_OneLink()
    {
        int maxMany = 0;
        int theGroupIndex_Max = 0;
        for (int i = 0; i < groupList.Count; i++)
        {
            if (groupList[i].nodeList.Count > maxMany)
            {
                theGroupIndex_Max = i;
                maxMany = groupList[i].nodeList.Count;
            }
        }
        float minDistance = 10000;
        int minDistanceIndex = -1;
        for (int i = 0; i < groupList.Count; i++)
        {
            minDistance = 10000;
            minDistanceIndex = -1;
            if (theGroupIndex_Max == groupList[i].index)
                continue;
            for (int j = 0; j < groupList[i].nodeList.Count; j++)
            {
                for (int z = 0; z < groupList[theGroupIndex_Max].nodeList.Count; z++)
                {
                    if (minDistance > Vector3.Distance(groupList[i].nodeList[j].pos, groupList[theGroupIndex_Max].nodeList[z].pos))
                    {
                        minDistance = Vector3.Distance(groupList[i].nodeList[j].pos, groupList[theGroupIndex_Max].nodeList[z].pos);
                        minDistanceIndex = nodeList.FindIndex(a => a == groupList[i].nodeList[j]);
                    }
                }
            }
            if (minDistanceIndex != -1)
            {
                LinkNode(minDistanceIndex, true);
            }
        }
    }
    /// <summary>
    /// Clears groups and node ownership, then grows groups with GroupNode and skips any node
    /// already in a group. The first pass seeds only from nodes with one link. The later pass seeds
    /// from start nodes, then from every node left over.
    /// </summary>
    public void GroupNodes(bool isFirst)
    {
        groupList.Clear();
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].groupIndex = -1;
        }
        for (int i = 0; i < nodeList.Count; i++)
        {
            bool isPass = false;
            for (int j = 0; j < groupList.Count; j++)
            {
                if (groupList[j].nodeList.Exists(a => a == nodeList[i]))
                {
                    isPass = true;
                    break;
                }
            }
            if (isPass)
                continue;
            if (isFirst && nodeList[i].nowLink == 1)
            {
                GroupNode(i);
            }    
            if(!isFirst && nodeList[i].nodeNameEnum == NodeNameEnum.Node_2_Start)
            {
                GroupNode(i);
            }
        }
        if(!isFirst)
        {
            for (int i = 0; i < nodeList.Count; i++)
            {
                bool isPass = false;
                for (int j = 0; j < groupList.Count; j++)
                {
                    if (groupList[j].nodeList.Exists(a => a == nodeList[i]))
                    {
                        isPass = true;
                        break;
                    }
                }
                if (isPass)
                    continue;
                GroupNode(i);
            }
        }
    }

    /// <summary>
    /// Turns the first linked node of each start node into a quest with day and night situations.
    /// </summary>
    void TempQuest()
    {
        for(int i = 0; i < nodeList.Count; i++)
        {
            if(nodeList[i].nodeNameEnum == NodeNameEnum.Node_2_Start)
            {
                nodeList[i].GetLinkedNodeList();
                nodeList[i].linkedNodeList[0].nodeNameEnum = NodeNameEnum.Node_5_Quest;
                nodeList[i].linkedNodeList[0].situationIndex_Day = SituationManager.instance.GetSituationIndex();
                nodeList[i].linkedNodeList[0].situationIndex_Night = SituationManager.instance.GetSituationIndex();
            }
        }
    }
    /// <summary>
    /// Classifies dead ends: nodes with one link that are neither start nor boss. The first dead
    /// end whose node from GetLinkedNode with the Default kind has two links becomes a chest, and
    /// that node becomes a middle boss with a random elite enemy. Up to two further dead ends
    /// become labs, and the rest become quests. The counters read by CheckRemake are reset here.
    /// </summary>
    void LastNodeQuests()
    {
        lastNodeCount = 0; 
        eliteCount = 0;

        Map_Node tempNode = null;

        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum != NodeNameEnum.Node_2_Start && nodeList[i].nodeNameEnum != NodeNameEnum.Node_1_Boss && nodeList[i].nowLink == 1)
            {
                tempNode = null; 
                tempNode = nodeList[i].GetLinkedNode(NodeNameEnum.Node_0_Default);
                if (eliteCount == 0 && tempNode != null && tempNode.nowLink == 2)
                {
                    eliteCount++;
                    nodeList[i].nodeNameEnum = NodeNameEnum.Node_3_Chest;
                    tempNode.nodeNameEnum = NodeNameEnum.Node_4_MiddleBoss;
                    tempNode.enemyNameEnum = nowMap.ableEliteList[Random.Range(0, nowMap.ableEliteList.Count)];
                    if (tempNode != null)
                    {
                        tempNode.Sync();
                    }
                    nodeList[i].Sync();
                }
                else if (lastNodeCount < 2)
                {
                    lastNodeCount++;
                    nodeList[i].nodeNameEnum = NodeNameEnum.Node_6_Lab;
                    nodeList[i].enemyNameEnum = EnemyNameEnum.Null;
                    nodeList[i].Sync();
                }
                else
                {
                    nodeList[i].nodeNameEnum = NodeNameEnum.Node_5_Quest;
                    nodeList[i].situationIndex_Day = SituationManager.instance.GetSituationIndex();
                    nodeList[i].situationIndex_Night = SituationManager.instance.GetSituationIndex();
                    if (tempNode != null)
                    {
                        tempNode.Sync();
                    }
                    nodeList[i].Sync();
                }
            }
        }
    }

    /// <summary>
    /// Marks as portal the non-portal node with the most links; on a tie, the node with the smaller
    /// minFromStart wins. At least one non-portal node must exist, otherwise most stays -1.
    /// </summary>
    void MostLinkPortal()
    {
        int most = -1;
        int mostMany = -1;
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_7_Portal) continue;
            if (nodeList[i].nowLink > mostMany)
            {
                mostMany = nodeList[i].nowLink;
                most = i;
            }
            else if (nodeList[i].nowLink == mostMany)
            {
                if (nodeList[i].minFromStart < nodeList[most].minFromStart)
                {
                    most = i;
                }
            }
        }
        nodeList[most].nodeNameEnum = NodeNameEnum.Node_7_Portal;
        nodeList[most].Sync();
    }

    /// <summary>
    /// Turns plain nodes into quests with probability 0.75 each, in list order, until nodeMany / 5
    /// quests exist; with 30 nodes that is at most 6.
    /// </summary>
    void RandomQuest()
    {
        int maxCount = nowMap.nodeMany / 5;
        int count = 0;
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (count >= maxCount) continue;
            if (nodeList[i].nodeNameEnum != NodeNameEnum.Node_0_Default)
            { 
                continue;
            }
            if (Random.Range(0f,1f) > 0.25f)
            {
                nodeList[i].nodeNameEnum = NodeNameEnum.Node_5_Quest;
                nodeList[i].situationIndex_Day = SituationManager.instance.GetSituationIndex();
                nodeList[i].situationIndex_Night = SituationManager.instance.GetSituationIndex();
                nodeList[i].Sync();
                count++;
            }
        }
    }

    /// <summary>
    /// From each middle boss, walks outward until it reaches a node with at least two links. The
    /// node found for the last middle boss becomes a quest.
    /// </summary>
    void EliteQuest()
    {
        Map_Node eliteNode = null;
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss)
            {
                eliteNode = SearchEliteNear(nodeList[i], null, 2);
            }
        }
        if (eliteNode == null)
            return;
        eliteNode.nodeNameEnum = NodeNameEnum.Node_5_Quest;
        eliteNode.situationIndex_Day = SituationManager.instance.GetSituationIndex();
        eliteNode.situationIndex_Night = SituationManager.instance.GetSituationIndex();
        eliteNode.Sync();
    }

    /// <summary>
    /// Same walk as EliteQuest, but the target needs at least three links and becomes a portal.
    /// </summary>
    void ElitePortal()
    {
        Map_Node eliteNode = null;
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_4_MiddleBoss)
            {
                eliteNode = SearchEliteNear(nodeList[i], null, 3);
            }
        }
        if (eliteNode == null)
            return;
        eliteNode.nodeNameEnum = NodeNameEnum.Node_7_Portal;
        eliteNode.Sync();
    }

    /// <summary>
    /// Recursive walk: each step asks the current node for a linked node, passing the Default kind
    /// and the node just left. It stops at the first node with at least linkMin links, or returns
    /// null when no step is found.
    /// </summary>
    Map_Node SearchEliteNear(Map_Node node, Map_Node beforeNode, int linkMin)
    {
        Map_Node theNode = null;
        theNode = node.GetLinkedNodeExcept(NodeNameEnum.Node_0_Default, beforeNode);
        if (theNode == null)
            return theNode;
        if (theNode != null && theNode.nowLink >= linkMin)
        {
            return theNode;
        }
        return SearchEliteNear(theNode, node, linkMin);
    }

    /// <summary>
    /// For each boss node, the first linked plain node becomes a portal.
    /// </summary>
    void BossPortal()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_1_Boss)
            {
                nodeList[i].GetLinkedNodeList();
                for (int j = 0; j < nodeList[i].linkedNodeList.Count; j++)
                {
                    if (nodeList[i].linkedNodeList[j].nodeNameEnum == NodeNameEnum.Node_0_Default)
                    {
                        nodeList[i].linkedNodeList[j].nodeNameEnum = NodeNameEnum.Node_7_Portal;
                        nodeList[i].linkedNodeList[j].Sync();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks node_Start of the largest group (the first one found on ties) as the start, gives it a
    /// random able enemy and sets isAble. With no groups, CheckRemake runs first.
    /// </summary>
    public void SetStart()
    {
        if (groupList.Count == 0)
        {
            CheckRemake();
        }
        int many = 0;
        int theIndex = 0;
        for (int i = 0; i < groupList.Count; i++)
        {
            if (groupList[i].nodeList.Count > many)
            {
                theIndex = i;
                many = groupList[i].nodeList.Count; 
            }
        }
        groupList[theIndex].node_Start.nodeNameEnum = NodeNameEnum.Node_2_Start;
        groupList[theIndex].node_Start.enemyNameEnum = nowMap.ableEnemyList[Random.Range(0, nowMap.ableEnemyList.Count)];
        groupList[theIndex].node_Start.isAble = true;
    }
    /// <summary>
    /// Picks the boss node: the node with the greatest minFromStart. Among ties, a later node with
    /// a single link replaces the current choice. Example: a node at depth 5 with 3 links followed
    /// by a node at depth 5 with 1 link selects the second.
    /// </summary>
    public void SetEnd()
    {
        int many = -1;
        int theIndex = -1;
        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].minFromStart > many)
            {
                many = nodeList[i].minFromStart;
                theIndex = i;
            }
            else if (nodeList[i].minFromStart == many)
            {
                if (nodeList[i].nowLink == 1)
                {
                    theIndex = i;
                }
            }
        }
        nodeList[theIndex].nodeNameEnum = NodeNameEnum.Node_1_Boss;
        nodeList[theIndex].enemyNameEnum = nowMap.ableBossList[Random.Range(0, nowMap.ableBossList.Count)];
        endNode = nodeList[theIndex];
        nodeList[theIndex].Sync();
    }
    public void SyncNodes()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].Sync();
        }
    }

    /// <summary>
    /// Starts a group from one node with cap nowMap.nodeMany. InsNodes creates exactly that many
    /// nodes and later steps only remove nodes, so the cap never stops growth and the group covers
    /// the node's whole connected set.
    /// </summary>
    public void GroupNode(int index)
    {
        nowGroup = new NodeGroup(groupList.Count, nowMap.nodeMany);
        groupList.Add(nowGroup);
        nowGroup.node_Start = nodeList[index];
        nowGroup.nodeList_Lately.Add(nodeList[index]);
        nowGroup.NextNodeSearch();
    }

    /// <summary>
    /// Adds at most one line from the node at index. Sorted position 0 is the node itself at
    /// distance 0, so the scan starts at 1 and takes the nearest node not already joined to it,
    /// optionally one in a different group. Both link counts rise by one. Nothing is added when
    /// every candidate is rejected.
    /// </summary>
    public void LinkNode(int index, bool isDifferentGroup)
    {
        CalculateCloseNode(index);
        linkMany = nodeList[index].maxLink - nodeList[index].nowLink;
        for (int i = 1; i < nodeList.Count; i++)
        {
            if (CheckExistLine(nodeList[index], nodeList[nodeList[index].indexList_Sorted[i]]))
            {
                continue;
            }
            if (isDifferentGroup)
            {
                if (nodeList[index].groupIndex == nodeList[nodeList[index].indexList_Sorted[i]].groupIndex)
                {
                    continue;
                }
            }
            lineIns = Instantiate(Resources.Load("Prefabs/Line") as GameObject, mapFolder.transform);
            lineIns.transform.SetParent(lineFolder.transform);
            lineIns.transform.localScale = Vector3.one;
            lineIns.GetComponent<Map_Line>().node_Start = nodeList[index];
            lineIns.GetComponent<Map_Line>().node_End = nodeList[nodeList[index].indexList_Sorted[i]];
            nodeList[index].nowLink++;
            nodeList[nodeList[index].indexList_Sorted[i]].nowLink++;
            lineList.Add(lineIns.GetComponent<Map_Line>());
            break;
        }
    }

    /// <summary>
    /// Creates a glowing, linked line between two nodes. It is parented first to the glow folder,
    /// then moved to the line folder, and it joins lineList so DestroyLines removes it.
    /// </summary>
    public void InsLine_Glow(Map_Node startNode, Map_Node endNode)
    {
        lineIns = Instantiate(Resources.Load("Prefabs/Line") as GameObject, lineFolder_Glow.transform);
        lineIns.transform.SetParent(lineFolder.transform);
        lineIns.transform.localScale = Vector3.one;
        lineIns.GetComponent<Map_Line>().node_Start = startNode;
        lineIns.GetComponent<Map_Line>().node_End = endNode;
        lineIns.GetComponent<Map_Line>().SetTransform();
        lineIns.GetComponent<Map_Line>().SetGlowLine();
        lineIns.GetComponent<Map_Line>().SetLink();
        lineList.Add(lineIns.GetComponent<Map_Line>());
    }
    /// <summary>
    /// True when any line matches the pair under Map_Line.CheckSame.
    /// </summary>
    public bool CheckExistLine(Map_Node startNode, Map_Node endNode)
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            if (lineList[i].CheckSame(startNode, endNode))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Places nowMap.nodeMany nodes at random anchored positions within the map's x and y size,
    /// centred on zero and scaled by the canvas scale factor.
    /// </summary>
    void InsNodes()
    {
        for (int i = 0; i < nowMap.nodeMany; i++)
        {
            nodeIns = Instantiate(Resources.Load("Prefabs/Node") as GameObject);
            nodeIns.transform.SetParent(nodeFolder.transform);
            nodeIns.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(Random.Range(-nowMap.xSize / 2, nowMap.xSize / 2), Random.Range(-nowMap.ySize / 2, nowMap.ySize / 2), 0) * canvas.scaleFactor;
            nodeIns.transform.localScale = Vector3.one;
            nodeIns.GetComponent<Map_Node>().Setting();
            nodeList.Add(nodeIns.GetComponent<Map_Node>());
        }
    }
    /// <summary>
    /// Destroys every outline point and area. After AddForArea_Nodes the outline list also holds
    /// the real nodes, so they are destroyed here too.
    /// </summary>
    void DestroyAreas()
    {
        for (int i = nodeList_ForArea.Count - 1; i > -1; i--)
        {
            Destroy(nodeList_ForArea[i].gameObject);
        }
        nodeList_ForArea.Clear();
        for (int i = areaList.Count - 1; i > -1; i--)
        {
            Destroy(areaList[i].gameObject);
        }
        areaList.Clear();
    }
    void DestroyNodes()
    {
        for (int i = nodeList.Count - 1; i > -1; i--)
        {
            Destroy(nodeList[i].gameObject);
        }
        nodeList.Clear();
    }
    void CalculateCloseNodes()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            CalculateCloseNode(i);
        }
    }
    /// <summary>
    /// Fills the node's distance lists against every node, itself included, then sorts them;
    /// indexList_Sorted then holds nodeList indexes, nearest first.
    /// </summary>
    void CalculateCloseNode(int index)
    {
        nodeList[index].ClearLists();
        for (int j = 0; j < nodeList.Count; j++)
        {
            nodeList[index].CalculateDistance(nodeList[j].pos);
        }
        nodeList[index].SortList();
    }
    /// <summary>
    /// Same for a helper, measured against real nodes only, so its indexList_Sorted indexes
    /// nodeList and entry 0 is the nearest real node.
    /// </summary>
    void CalculateCloseNode_ForArea(int index)
    {
        nodeList_ForArea[index].ClearLists();
        for (int j = 0; j < nodeList.Count; j++)
        {
            nodeList_ForArea[index].CalculateDistance(nodeList[j].pos);
        }
        nodeList_ForArea[index].SortList();
    }
    /// <summary>
    /// Removes a node when any other node is closer than 0.8 times its size; with size 100, a
    /// neighbour at 70 is under the limit of 80. The sorted distances are not recomputed after a
    /// removal.
    /// </summary>
    void RemoveCollidedNodes()
    {
        for (int i = nodeList.Count - 1; i > -1; i--)
        {
            for (int j = 1; j < nodeList[i].distanceList_Sorted.Count; j++)
            {
                if (nodeList[i].distanceList_Sorted[j] < nodeList[i].size * 0.8f)
                {
                    Destroy(nodeList[i].gameObject);
                    nodeList.RemoveAt(i);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Removes a line when another node sits on it. The x parts of the projections of that node's
    /// offsets from both ends onto the line are multiplied, and a positive product skips the node
    /// as lying beyond an end. Otherwise the cross product with the unit direction gives the
    /// perpendicular distance, and the line goes when it is under half the node's size. Example:
    /// ends (0,0) and (100,0), node (50,10) with size 40 gives products 50 and -50, and 10 is under
    /// 20.
    /// </summary>
    void RemoveCollidedLines()
    {
        for (int i = lineList.Count - 1; i > -1; i--)
        {
            for (int j = 0; j < nodeList.Count; j++)
            {
                if (nodeList[j] == lineList[i].node_Start || nodeList[j] == lineList[i].node_End)
                {
                    continue;
                }
                if (Vector3.Project(nodeList[j].pos - lineList[i].node_Start.pos, lineList[i].node_End.pos - lineList[i].node_Start.pos).x * Vector3.Project(nodeList[j].pos - lineList[i].node_End.pos, lineList[i].node_End.pos - lineList[i].node_Start.pos).x > 0)
                {
                    continue;
                }
                distance_center = Vector3.Cross(Vector3.Normalize(lineList[i].node_End.pos - lineList[i].node_Start.pos), nodeList[j].pos - lineList[i].node_Start.pos).magnitude;
                distance_need = nodeList[j].size * 0.5f;
                if (distance_center < distance_need)
                {
                    lineList[i].node_Start.nowLink--;
                    lineList[i].node_End.nowLink--;
                    Destroy(lineList[i].gameObject);
                    lineList.RemoveAt(i);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Adds node positions into center, divides by the count, subtracts the map folder's position,
    /// and moves every node back by the result.
    /// </summary>
    void Centerlize()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            center += nodeList[i].pos;
        }
        center /= nodeList.Count;
        center -= mapFolder.transform.position;
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].transform.position -= center;
        }
    }
    /// <summary>
    /// Finds the bounding box of all outline points, with max starting at 0 and min at 2560, and
    /// shifts the points so the box centre lands on the screen centre. With x from 200 to 1800 on a
    /// 1920 wide screen, (1000 - 960) = 40, so all points move 40 left.
    /// </summary>
    void Centerlize_AfterArea()
    {
        float maxX = 0;
        float minX = 2560;
        float maxY = 0;
        float minY = 2560;
        for(int i = 0; i < nodeList_ForArea.Count; i++)
        {
            if(nodeList_ForArea[i].pos.x > maxX)
            {
                maxX = nodeList_ForArea[i].pos.x;
            }
            if (nodeList_ForArea[i].pos.y > maxY)
            {
                maxY = nodeList_ForArea[i].pos.y;
            }
            if (nodeList_ForArea[i].pos.x < minX)
            {
                minX = nodeList_ForArea[i].pos.x;
            }
            if (nodeList_ForArea[i].pos.y < minY)
            {
                minY = nodeList_ForArea[i].pos.y;
            }
        }
        center = new Vector2((maxX + minX) / 2 - Screen.width / 2f, (maxY + minY) / 2 - Screen.height / 2f);
        for (int i = 0; i < nodeList_ForArea.Count; i++)
        {
            nodeList_ForArea[i].transform.position -= center;
        }
    }
    /// <summary>
    /// Orders nodes by distance from the manager's position, moves the closest one onto the map
    /// folder, then runs CompactNode with each index from 0 to the node count minus one. The index
    /// lookup matches float values, so two nodes at exactly the same distance both map to the first
    /// one's index.
    /// </summary>
    void CompactNodes()
    {
        indexList_CloseToCenter.Clear();
        distanceList_Center.Clear();
        distanceList_CenterSorted.Clear();
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].CalculateDistance_Center();
            distanceList_Center.Add(nodeList[i].distance_Center);
            distanceList_CenterSorted.Add(nodeList[i].distance_Center);
        }
        distanceList_CenterSorted.Sort();
        for (int i = 0; i < distanceList_CenterSorted.Count; i++)
        {
            indexList_CloseToCenter.Add(distanceList_Center.FindIndex(a => a == distanceList_CenterSorted[i]));
        }
        nodeList[indexList_CloseToCenter[0]].transform.position = mapFolder.transform.position;
        for (int i = 0; i < indexList_CloseToCenter.Count; i++)
        {
            CompactNode(i);
        }
    }
    /// <summary>
    /// Takes the centroid of the three nearest other nodes. For the node and its two nearest
    /// neighbours, any that lies farther from that centroid than its own size moves by the excess,
    /// along the direction from the node to the centroid. Example: a node 250 away with size 100
    /// moves 150. At least four nodes are needed.
    /// </summary>
    void CompactNode(int index)
    {
        center_3 = Vector3.zero;
        CalculateCloseNode(index);
        for (int i = 1; i < 4; i++)
        {
            center_3 += nodeList[nodeList[index].indexList_Sorted[i]].pos;
        }
        center_3 /= 3;
        for (int i = 0; i < 3; i++)
        {
            distance_center = Vector3.Distance(center_3, nodeList[nodeList[index].indexList_Sorted[i]].pos);
            distance_need = nodeList[nodeList[index].indexList_Sorted[i]].size;
            if (distance_center - distance_need > 0)
            {
                nodeList[nodeList[index].indexList_Sorted[i]].transform.position += Vector3.Normalize(center_3 - nodeList[index].pos) * (distance_center - distance_need);
            }
        }
    }
    void SplitNodes()
    {
        for (int i = 0; i < nodeList.Count; i++)
        {
            SplitNode(i);
        }
    }
    /// <summary>
    /// Pushes a node off its nearest neighbour when their gap is below the mean of the two sizes.
    /// center_4 minus center_3 equals (node minus three-neighbour centroid) / 4, so the push points
    /// from the neighbours toward the node. Example: sizes 100 and 80 need a gap of 90, so a gap of
    /// 60 moves the node 30.
    /// </summary>
    void SplitNode(int index)
    {
        center_3 = Vector3.zero;
        center_4 = Vector3.zero;
        CalculateCloseNode(index);
        if ((nodeList[index].size + nodeList[nodeList[index].indexList_Sorted[1]].size) / 2 < nodeList[index].distanceList_Sorted[1])
        {
            return;
        }
        for (int i = 1; i < 4; i++)
        {
            center_3 += nodeList[nodeList[index].indexList_Sorted[i]].pos;
        }
        center_3 /= 3;
        for (int i = 0; i < 4; i++)
        {
            center_4 += nodeList[nodeList[index].indexList_Sorted[i]].pos;
        }
        center_4 /= 4;
        nodeList[index].transform.position += Vector3.Normalize(center_4 - center_3) * ((nodeList[index].size + nodeList[nodeList[index].indexList_Sorted[1]].size) / 2 - nodeList[index].distanceList_Sorted[1]);
    }

    /// <summary>
    /// Returns the map's player or enemy turn time in tenths, rounded; 1.5 gives 15.
    /// </summary>
    public int GetMapTime(bool isPlayer)
    {
        if(isPlayer)
        {
            return Mathf.RoundToInt(nowMap.turnTime_Player*10);
        }
        return Mathf.RoundToInt(nowMap.turnTime_Enemy*10);
    }

    /// <summary>
    /// Builds the areas. After CheckRemake, groups are regrown from the start node with a first cap
    /// of 3 or 4 (the int Random.Range excludes 5), and spill-over forms groups of four. Group
    /// centres are ranked by distance to the boss node. The outline pool of Voronoi vertices, hull
    /// points, real nodes and single-node rings is centred, turned into one area per group, ordered
    /// and given environments, then CheckRemake_Area runs.
    /// </summary>
    public void MakeAreas()
    {
        CheckRemake();

        groupList.Clear();
        for (int i = 0; i < nodeList.Count; i++)
        {
            nodeList[i].groupIndex = -1;
        }
        CalculateCloseNodes();

        for (int i = 0; i < nodeList.Count; i++)
        {
            if (nodeList[i].nodeNameEnum == NodeNameEnum.Node_2_Start)
            {
                MakeArea(nodeList[i], Random.Range(3, 5));
                break;
            }
        }

        for (int i = 0; i < groupList.Count; i++)
        {
            groupList[i].Calculate_Center();
        }

        distanceList_End.Clear();
        distanceList_EndSorted.Clear();
        for (int i = 0; i < groupList.Count; i++)
        {
            distanceList_End.Add(Vector3.Distance(groupList[i].centerVec3, endNode.pos));
            distanceList_EndSorted.Add(Vector3.Distance(groupList[i].centerVec3, endNode.pos));
        }
        distanceList_EndSorted.Sort();
        indexList_EndSorted.Clear();
        for (int i = 0; i < distanceList_EndSorted.Count; i++)
        {
            indexList_EndSorted.Add(distanceList_End.FindIndex(a => a == distanceList_EndSorted[i]));
        }

        DestroyAreas();

        AddForArea_Voronoi();
        RemoveForArea_CheckMapOut();

        AddForArea_Hull();

        RemoveForArea_ThreeSame();

        AddForArea_Nodes();
        AddForArea_OnlyNodes();

        Centerlize_AfterArea();
        for (int i = 0; i < groupList.Count; i++)
        {
            InsArea(groupList[i]);
        }

        OrderAreas();
        InsEnvironment();

        CheckRemake_Area();
    }

    /// <summary>
    /// Hands out the map's environments, each used once. Walking groups from the last, groups of
    /// three or more nodes may receive the gain max health environment; only the first one found
    /// gets it, since it is then removed. Next, while any environments remain, each group with at
    /// least one enemy node gets a random remaining one. Finally, nodes whose area has environments
    /// call AddEnvironment.
    /// </summary>
    void InsEnvironment()
    {
        int tempIndex = -1;
        for(int i = groupList.Count - 1; i > -1; i--)
        {
            if(groupList[i].nodeList.Count >= 3)
            {
                if (nowMap.ableEnvironmentList.FindIndex(a => a == EnvironmentNameEnum.Environment_1_GainMaxHealth) != -1)
                {
                    areaList[i].environmentEnum = EnvironmentNameEnum.Environment_1_GainMaxHealth;
                    nowMap.ableEnvironmentList.Remove(EnvironmentNameEnum.Environment_1_GainMaxHealth);
                    areaList[i].InsEnvironment();
                }
            }
        }
        bool isBattleNodeInside;
        for(int i = groupList.Count - 1; i > -1; i--)
        {
            if(nowMap.ableEnvironmentList.Count == 0)
            {
                continue;
            }
            isBattleNodeInside = true;
            for(int j = 0; j < groupList[i].nodeList.Count;j++)
            {
                if(groupList[i].nodeList[j].enemyNameEnum != EnemyNameEnum.Null)
                {
                    isBattleNodeInside = false;
                }
            }
            if (isBattleNodeInside)
            {
                continue;
            }
            tempIndex = Random.Range(0, nowMap.ableEnvironmentList.Count);
            areaList[i].environmentEnum = nowMap.ableEnvironmentList[tempIndex];
            nowMap.ableEnvironmentList.Remove(nowMap.ableEnvironmentList[tempIndex]);
            areaList[i].InsEnvironment();
        }
        for (int i = 0; i < nodeList.Count; i++) 
        {
            if(nodeList[i].nowArea.environmentList.Count == 0)
            {
                continue;
            }
            nodeList[i].AddEnvironment();
        }
    }

    /// <summary>
    /// Starts a capped group at a node no group owns; an owned node is ignored. NextNodeSearch
    /// calls back here when a group fills, so groups chain across the map.
    /// </summary>
    public void MakeArea(Map_Node startNode, int nodeMany)
    {
        if (startNode.groupIndex != -1)
        {
            return;
        }
        NodeGroup nowGroup = new NodeGroup(groupList.Count, nodeMany);
        groupList.Add(nowGroup);
        nowGroup.nodeList_Lately.Add(startNode);
        nowGroup.node_Start = startNode;
        nowGroup.NextNodeSearch();
    }

    /// <summary>
    /// Adds amount to the HP bonus and saves the new total immediately.
    /// </summary>
    public void ChangeHP(int amount)
    {
        hpBouns += amount;
        SaveLoadManager.instance.SaveHPBonus();
    }
}
