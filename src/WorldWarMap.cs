/*
 * Draws a scrolling world map as a window of 11 by 14 tiles in staggered rows around the position
 * held in Data.worldWar, with march lines and troop avatars drawn over it, and keeps both in step
 * with server messages. OnEnable registers the socket callbacks and asks for world info, and the
 * reply builds the grid in createMap; later load replies refresh it through updateMap. While the
 * tile group is dragged or tweened, isCheck makes Update call checkMap every other frame. checkMap
 * redraws the lines, moves tiles that left one edge to the opposite edge, and may then request map
 * data around the new centre. Each line is kept under one id in lineList, lineObjList and
 * armyList, which are filled and emptied together.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DG.Tweening;
using PathologicalGames;

public class WorldWarMap : BaseMonoBehaviour
{
    //每块宽度
    private const float floorWidth = 80;
    //偶数组偏移
    private const float gapWidth = 40;
    //每块高度
    private const float gapHeight = 68;
    //加载宽度
    private const int wCount = 11;
    //加载高度
    private const int hCount = 14;
    //加载中间宽度
    private const int wHalf = 5;
    //加载中间高度
    private const int hHalf = 7;
    //默认加载数量
    private const int createMax = wCount * hCount;
    /// <summary>
    /// World tile coordinates of the window's top-left tile (column 0, row 0); checkMap moves them
    /// as columns and rows are recycled.
    /// </summary>
    private int nowX = 0;
    private int nowY = 0;
    //转换坐标
    private int changeX = 0;
    //转换坐标
    private int changeY = 0;

    /// <summary>
    /// Parent of the tiles, the line helper objects, the home marker and the avatars; moving its
    /// local position is what scrolls the map.
    /// </summary>
    private GameObject group;
    private Transform floorPrefab;
    private Transform cityPrefab;
    private Transform flagPrefab;
    private Transform levelPrefab;
    public BaseAvatar avatarPrefab;

    /// <summary>
    /// Tiles keyed by "x|y" in world tile coordinates; each key equals its tile's name, and
    /// checkMap renames and re-keys tiles as it recycles them.
    /// </summary>
    private Dictionary<string, Transform> floorList;

    /// <summary>
    /// initPos is the group position at which the window needs no recycling, and checkMap shifts it
    /// by whole tiles; cityPos is the group position that centres the player's own city.
    /// </summary>
    private Vector3 initPos;
    private Vector3 cityPos;

    public Texture2D lineTexture;

    /// <summary>
    /// lineList, lineObjList and armyList share their keys, which are the line id from the server.
    /// </summary>
    private Dictionary<int, Vectrosity.VectorLine> lineList;
    private Dictionary<int, List<Transform>> lineObjList;

    private Dictionary<int, BaseAvatar> armyList;

    private const string poolName = "Avatar";

    private SpawnPool pool;

    /// <summary>
    /// Home indicator, shown when the view centre is far from the player's city; clicking it
    /// scrolls back to cityPos.
    /// </summary>
    private Transform citySp;
    private Transform cityArrow;

    /// <summary>
    /// selfTran marks the player's city tile; middelTran is the tile in the centre of the window
    /// and serves as the view centre.
    /// </summary>
    private Transform selfTran;
    private Transform middelTran;

    private UILabel disTxt;

    /// <summary>
    /// True while a drag or a tween is moving the group.
    /// </summary>
    private bool isCheck = false;

    private WorldWarCastlePanel castlePanel;
    private WorldWarRemovePanel movePanel;
    private WorldWarOtherPanel otherPanel;
    private WorldWarOwnPanel ownPanel;
    
    void Awake()
    {
        lineList = new Dictionary<int, Vectrosity.VectorLine>();
        lineObjList = new Dictionary<int, List<Transform>>();
        armyList = new Dictionary<int, BaseAvatar>();

        group = transform.FindChild("floor").gameObject;
        // The prefab children are hidden so that only their clones appear on the map.
        cityPrefab = transform.FindChild("cityPrefab");
        cityPrefab.gameObject.SetActive(false);
        floorPrefab = transform.FindChild("floorPrefab");
        floorPrefab.gameObject.SetActive(false);
        flagPrefab = transform.FindChild("flagPrefab");
        flagPrefab.gameObject.SetActive(false);
        levelPrefab = transform.FindChild("levelPrefab");
        levelPrefab.gameObject.SetActive(false);

        // WorldFloor reads these static prefabs, so they are set before initPool.
        WorldFloor.cityPrefab = cityPrefab;
        WorldFloor.levelPrefab = levelPrefab;
        WorldFloor.flagPrefab = flagPrefab;
        WorldFloor.initPool();

        citySp = transform.FindChild("citySp");
        cityArrow = transform.FindChild("citySp/arrow");
        disTxt = transform.FindChild("citySp/disTxt").GetComponent<UILabel>();

        IndexPanel.RegistUIButton(citySp.gameObject,delegate(GameObject go) 
        {
            moveMap(cityPos);
        });
        citySp.gameObject.SetActive(false);
       
        floorList = new Dictionary<string, Transform>();

        // Pool for the troop avatars; OnDestroy clears only WorldFloor's pool.
        pool = PoolManager.Pools.Create(poolName);
        pool.group.parent = transform;
        pool.group.localPosition = new Vector3(1.5f,0,0);

        pool.group.localRotation = Quaternion.identity;

        PrefabPool p = new PrefabPool(avatarPrefab.transform);
        pool.CreatePrefabPool(p);
    }

    public void Start()
    {
        // Points the Vectrosity lines at the camera that renders this layer and scales their
        // world-space canvas by the UIRoot scale, so points taken from NGUI world positions line
        // up with the tiles.
        Camera cam = NGUITools.FindCameraForLayer(this.gameObject.layer);
        Vectrosity.VectorLine.SetCamera3D(cam);
        Vectrosity.VectorLine.canvas.renderMode = RenderMode.WorldSpace;
        Vectrosity.VectorLine.canvas.transform.position = Vector3.zero;
        Vectrosity.VectorLine.canvas.scaleFactor = NGUITools.FindInParents<UIRoot>(this.gameObject).gameObject.transform.localScale.x;
    }

    public void OnEnable()
    {
        if (Socket)
        {
            // Callbacks are added before getinfo is sent so that the reply finds its handler.
            Socket.addCallBack(CMD.WorldWar_getinfo, onWorldInfo);
            Socket.addCallBack(CMD.WorldWar_load, onLoadInfo);
            
            Socket.addCallBack(CMD.WorldWar_path, onCollectInfo);
            Socket.addCallBack(CMD.WorldWar_pathcls, onPathClsInfo);

            Socket.addCallBack(CMD.WorldWar_hold, onHoldInfo);

            Socket.addCallBack(CMD.WorldWar_move, onMoveInfo);
            Socket.addCallBack(CMD.WorldWar_idle, onIdleInfo);
            Socket.addCallBack(CMD.WorldWar_attack, onAttackInfo);
            Socket.addCallBack(CMD.WorldWar_tile, onTileInfo);
            Socket.Send(CMD.WorldWar_getinfo);
        }
    }

    

    public void OnDisable()
    {
        if(Socket)
        {
            // Removes the same set added in OnEnable; clearMap then drops the tiles and lines, and
            // a later OnEnable rebuilds them from a fresh getinfo reply.
            Socket.removeCallBack(CMD.WorldWar_getinfo, onWorldInfo);
            Socket.removeCallBack(CMD.WorldWar_load, onLoadInfo);

            Socket.removeCallBack(CMD.WorldWar_path, onCollectInfo);
            Socket.removeCallBack(CMD.WorldWar_pathcls, onPathClsInfo);

            Socket.removeCallBack(CMD.WorldWar_hold, onHoldInfo);

            Socket.removeCallBack(CMD.WorldWar_move, onMoveInfo);
            Socket.removeCallBack(CMD.WorldWar_idle, onIdleInfo);
            Socket.removeCallBack(CMD.WorldWar_attack, onAttackInfo);
            Socket.removeCallBack(CMD.WorldWar_tile, onTileInfo);
        }

        clearMap();
    }

    private void onTileInfo(JsonData msg)
    {
        WorldWarData.TileInfo data = Data.worldWar.json2info<WorldWarData.TileInfo>(msg["data"]);
        
        // Type 1 opens the castle panel. Otherwise a tile held by the player opens the own panel,
        // and a tile of another player or with no uid opens the other panel; each panel is loaded
        // once and reused.
        if(data.type == 1)
        {
            if(castlePanel == null)
            {
                castlePanel = ToolKit.loadPrefab<WorldWarCastlePanel>("panles/WorldWarCastlePanel", transform, "WorldWarCastlePanel");
            }

            castlePanel.show(data);
        }
        else
        {
            if(!string.IsNullOrEmpty(data.uid))
            {
                if(Data.role.uid == data.uid)
                {
                    if (ownPanel == null)
                    {
                        ownPanel = ToolKit.loadPrefab<WorldWarOwnPanel>("panles/WorldWarOwnPanel", transform, "WorldWarOwnPanel");
                    }

                    ownPanel.show(data);
                }
                else
                {
                    showOtherPanel(data);
                }
            }
            else
            {
                showOtherPanel(data);
            }
        }
    }

    private void showOtherPanel(WorldWarData.TileInfo tileInfo)
    {
        if (otherPanel == null)
        {
            otherPanel = ToolKit.loadPrefab<WorldWarOtherPanel>("panles/WorldWarOtherPanel", transform, "WorldWarOtherPanel");
        }

        otherPanel.show(tileInfo);
    }

    private void onAttackInfo(JsonData msg)
    {
    }

    public void OnDestroy()
    {
        WorldFloor.ClearPool();
    }

    private void onIdleInfo(JsonData msg)
    {
        int x = (int)msg["data"]["x"];
        int y = (int)msg["data"]["y"];
        int num = (int)msg["data"]["num"];
        // Tiles outside the loaded window give null, so messages for them are ignored.
        WorldFloor floor = getFloorTran(x, y);
        if (floor != null)
        {
            floor.clearRes(num);
        }
    }

    private void onMoveInfo(JsonData msg)
    {
        WorldWarData.moveInfo data = Data.worldWar.json2info<WorldWarData.moveInfo>(msg["data"]);
        // The city moves from (fx, fy) to (tx, ty); each end is updated only if that tile is
        // loaded.
        WorldFloor floor = getFloorTran(data.tx, data.ty);
        if (floor != null)
        {
            floor.showCity(data);
            if (data.uid == Data.role.uid)
            {                
                Data.worldWar.selfPos = new Vector2(data.tx, data.ty);
                selfTran.localPosition = floor.transform.localPosition;
                // How many columns and rows the city lies left of and above the centre tile;
                // shifting the group by that many tile steps brings it to the centre. Example:
                // nowX 10 and tx 17 give _x = 5 + 10 - 17 = -2, so cityPos.x ends up 160 left of
                // the current group x.
                int _x = wHalf + nowX - data.tx;
                int _y = hHalf + nowY - data.ty;
                cityPos = new Vector2(group.transform.localPosition.x + _x * floorWidth, group.transform.localPosition.y - _y * gapHeight);
            }
        }
        floor = getFloorTran(data.fx, data.fy);
        if (floor)
        {
            floor.clearCity();
        }
        // Only the player's own move scrolls the map back to cityPos; another player's move leaves
        // the view where the player has put it.
        if (data.uid == Data.role.uid)
        {
            // If the destination tile is not loaded, cityPos keeps its earlier value and the
            // scroll goes there.
            moveMap(cityPos);
        }
        //检测
        JsonData msg2 = new JsonData();
        msg2["x"] = data.tx;
        msg2["y"] = data.ty;
        Socket.Send(CMD.WorldWar_load, msg2);
    }

    private void onHoldInfo(JsonData msg)
    {
        int x = (int)msg["data"]["x"];
        int y = (int)msg["data"]["y"];
        string uid = msg["data"]["uid"].ToString();
        // The union_id value is what showHold gets as its second argument.
        string name = msg["data"]["union_id"].ToString();

        WorldFloor floor = getFloorTran(x, y);
        if (floor != null)
        {
            floor.showHold(uid, name);
        }
    }

    private void onPathClsInfo(JsonData msg)
    {
        // Only the drawing is removed and Data.worldWar.lineList is left as is; clearLine reads
        // all three dictionaries by indexer, so the id must already have been drawn.
        int lineId = (int)msg["data"]["id"];
        clearLine(lineId);
    }

    private void onCollectInfo(JsonData msg)
    {
        WorldWarData.LineInfo info = Data.worldWar.json2info<WorldWarData.LineInfo>(msg["data"]);
        // The stored entry is replaced by id, and createLine leaves an id that is already drawn
        // unchanged.
        Data.worldWar.lineList[info.id] = info; 
        moveTo(info, getRealPos(info.fx,info.fy), getRealPos(info.tx, info.ty));
    }

    private Vector2 getRealPos(int tx,int ty)
    {
        // Converts world tile coordinates to a local position inside group, using the same
        // staggered layout as createMap and measured from changeX/changeY. Example: corner (10,
        // 20) and tile (13, 21) give (3, 1), so x = 240 + 40 and y = -68.
        tx -= changeX;
        ty -= changeY;

        return new Vector2(floorWidth * tx + ty % 2 * gapWidth, -ty * gapHeight);
    }

    private void onLoadInfo(JsonData msg)
    {
        // Load replies refresh the existing tiles and lines, while world info replies build the
        // grid; createMap adds tiles with Dictionary.Add, so it needs floorList empty, as clearMap
        // leaves it.
        Data.worldWar.initData(msg["data"]);
        Data.worldWar.initInfo();
        updateMap();
    }

    private void onWorldInfo(JsonData msg)
    {
        Data.worldWar.initData(msg["data"]);
        Data.worldWar.initInfo();
        
        createMap();
    }

    private void OnDrag(GameObject go, Vector2 delta)
    {
        
    }
    
    public BaseAvatar createArmy(Vector2 pos)
    {
        // Troops come from the "Avatar" pool made in Awake, so they must go back through Despawn
        // when their line ends.
        Transform aTran = pool.Spawn(avatarPrefab.transform);
        aTran.gameObject.SetActive(true);
        aTran.parent = group.transform;
        // pos is a world position, taken from the line's helper objects.
        aTran.transform.position = pos;
        aTran.transform.localScale = Vector2.one;
        // Clicking the avatar calls lookTarget with its GameObject, whose name createLine sets to
        // the line id.
        IndexPanel.RegistUIButton(aTran.gameObject, lookTarget);
        return aTran.GetComponent<BaseAvatar>();
    }

    private void lookTarget(GameObject go)
    {
        // Stops any scroll, then computes the group positions that put the avatar, and then the
        // second helper (the end of a two-point line), at the centre tile. moveMap jumps to the
        // first in 0.1 seconds and pans to the second over the time left on the march, so the view
        // travels with the troop. Without stored line info the view stays where DOKill left it.
        group.transform.DOKill();

        Vector3 targetPos = middelTran.localPosition - go.transform.localPosition;
        targetPos = group.transform.localPosition + targetPos;

        int lineId = System.Convert.ToInt32(go.name);
        List<Transform> lines = lineObjList[lineId];
        Vector3 goPos = middelTran.localPosition - lines[1].localPosition;
        goPos = group.transform.localPosition + goPos;

        WorldWarData.LineInfo info;
        Data.worldWar.lineList.TryGetValue(lineId, out info);

        if (info != null)
        {
            int end_time = info.start_time + info.run_time;
            int remainTime = end_time - Data.role.local_time;

            moveMap(targetPos, goPos, remainTime);
        }        
    }

    /// <summary>
    /// 添加线在指定位置
    /// </summary>
    /// <param name="info">线数据</param>
    public void moveTo(WorldWarData.LineInfo info,Vector2 fromTan,Vector2 toTan)
    {
        Color mCol;
        // Both overloads draw with one fixed colour. This one takes local positions directly; the
        // other reads localPosition from transforms, which must sit in group's space.
        ColorUtility.TryParseHtmlString("#FF9900", out mCol);
        createLine(info, mCol, new Vector2[] { fromTan, toTan });
    }

    public void moveTo(WorldWarData.LineInfo info, Transform fromTan, Transform toTan)
    {
        Color mCol;
        ColorUtility.TryParseHtmlString("#FF9900", out mCol);
        createLine(info, mCol, new Vector2[] { fromTan.localPosition, toTan.localPosition });
    }
    
    private void createLine(WorldWarData.LineInfo info, Color color, params Vector2[] tranList)
    {
        // A line needs at least two points.
        if (tranList.Length < 2)
        {
            return;
        }

        List<Vector3> pList = new List<Vector3>();
        List<Transform> trList = new List<Transform>();
        // Each point gets an empty child of group at that local position, and the line uses the
        // child's world position; checkMap later rereads these so the line follows the scrolling
        // group.
        for (int i = 0; i < tranList.Length; i++)
        {
            GameObject go = NGUITools.AddChild(group);
            go.name = info.id+"_"+i;
            go.transform.localPosition = tranList[i];
            trList.Add(go.transform);
            pList.Add(changePos(go.transform));
        }

        // An id that is already drawn keeps its line and avatar and the new helpers are destroyed,
        // so repeated path messages and updateMap redraws add nothing.
        if (!lineList.ContainsKey(info.id))
        {
            Vectrosity.VectorLine tLine = new Vectrosity.VectorLine("Selection", new List<Vector3>(5), lineTexture, 10f, Vectrosity.LineType.Continuous);
            tLine.textureScale = 1f;
            tLine.alignOddWidthToPixels = false;
            tLine.layer = LayerMask.NameToLayer("MainUI");
            tLine.points3 = pList;
            tLine.color = color;
            tLine.Draw3DAuto();

            lineList.Add(info.id, tLine);
            lineObjList.Add(info.id, trList);

            // Seconds left on the march, clamped at zero for marches already over, which also
            // keeps progress at most 1.
            int end_time = info.start_time + info.run_time;
            int remainTime = end_time - Data.role.local_time;
            if (remainTime < 0)
            {
                remainTime = 0;
            }

            // Fraction of the march already done, which places the troop that far along the line.
            // Example: run 60 with 30 left gives 1 - 30/60 = 0.5, halfway.
            float progress = 1f - (float)remainTime / info.run_time;

            // The avatar starts at that fraction between the first and last points, then tweens
            // linearly to the last helper's local position over the remaining seconds; it faces
            // left when the march heads toward smaller x.
            Vector3 idlePos = Vector3.Lerp(pList[0], pList[pList.Count - 1], progress);

            BaseAvatar vat = createArmy(idlePos);
            vat.show("saber");
            vat.name = info.id+"";
            vat.changeDirect = pList[0].x > pList[pList.Count - 1].x ? BaseAvatar.Direct.left : BaseAvatar.Direct.right;
            vat.transform.DOLocalMove(trList[pList.Count - 1].localPosition, remainTime).SetEase(Ease.Linear);
            armyList.Add(info.id, vat);
        }
        else
        {
            for (int i = 0; i < trList.Count; i++)
            {
                Destroy(trList[i].gameObject);
            }
            pList.Clear();
        }
    }

    /// <summary>
    /// 获取指定距离的点的位置
    /// </summary>
    /// <param name="start">起始点</param>
    /// <param name="end">终止点</param>
    /// <param name="distance">指定距离</param>
    /// <returns>指定位置</returns>
    private Vector3 getBetweenPoint(Vector3 start,Vector3 end,float distance)
    {
        // Returns start when start equals end, because normalizing the zero vector gives zero.
        Vector3 normal = (end - start).normalized;
        return normal * distance + start;
    }

    /// <summary>
    /// 转换位置点
    /// </summary>
    /// <param name="tran">带转换transform</param>
    /// <returns>转换后结果</returns>
    private Vector3 changePos(Transform tran)
    {
        // Copies the world position, not the local one.
        return new Vector3(tran.position.x, tran.position.y, tran.position.z);
    }

    private Vector3 changePos(float vx, float vy)
    {
        // Converts a world point with z 0 to screen pixels through the camera that renders this
        // layer.
        Camera uicam = NGUITools.FindCameraForLayer(this.gameObject.layer);
        return uicam.WorldToScreenPoint(new Vector3(vx , vy));
    }

    private void OnDragEnd(GameObject go)
    {
        // The drag handlers are attached to every tile in createMap.
        isCheck = false;
    }

    private void OnDragStart(GameObject go)
    {
        // Kills any running scroll tween so the drag owns the group, and turns on checking in
        // Update.
        isCheck = true;
        group.transform.DOKill();
    }

    private Dictionary<string, WorldWarData.PosInfo> getMapData(Vector2 point, Vector2 area)
    {
        // Collects static tile types for the area and, where the window's half size reaches past
        // the edge at this tile position, for the neighbouring area on that side. Keys are "x|y"
        // world points from getPointList. Example: point.x 3 gives 3 - 5 < 0, so area x - 1 is
        // added.
        WorldWarData.MapStatcList itemList = Data.worldWar.getStaticMap(area.x + "|" + area.y);
        Dictionary<string, WorldWarData.PosInfo> itemDic = getPointList(itemList);

        if (point.x - wHalf < 0)
        {
            itemDic = ArrayUtils.MergerDictionary(itemDic, getPointList(Data.worldWar.getStaticMap((area.x - 1) + "|" + area.y)));
        }

        if (point.x + wHalf > wCount)
        {
            itemDic = ArrayUtils.MergerDictionary(itemDic, getPointList(Data.worldWar.getStaticMap((area.x + 1) + "|" + area.y)));
        }

        if (point.y - hHalf < 0)
        {
            itemDic = ArrayUtils.MergerDictionary(itemDic, getPointList(Data.worldWar.getStaticMap(area.x + "|" + (area.y - 1))));
        }

        if (point.y + hHalf > hCount)
        {
            itemDic = ArrayUtils.MergerDictionary(itemDic, getPointList(Data.worldWar.getStaticMap(area.x + "|" + (area.y + 1))));
        }

        return itemDic;
    }

    private bool checkMapData(int px, int py)
    {
        // Checks only the neighbour areas the window reaches into, using the same edge tests as
        // getMapData, and returns true at the first one whose count from
        // Data.worldWar.checkMapData is above zero.
        Vector2 area = Data.worldWar.transformPointToArea(px, py);
        Vector2 point = Data.worldWar.transformPointToTile(px, py);
        int i = 0;

        if (point.x - wHalf < 0)
        {
            i += Data.worldWar.checkMapData((area.x - 1) + "|" + area.y);
            if(i>0)return true;
        }

        if (point.x + wHalf > wCount)
        {
            i += Data.worldWar.checkMapData((area.x + 1) + "|" + area.y);
            if(i>0)return true;
        }

        if (point.y - hHalf < 0)
        {
            i += Data.worldWar.checkMapData(area.x + "|" + (area.y - 1));
            if(i>0)return true;
        }

        if (point.y + hHalf > hCount)
        {
            i += Data.worldWar.checkMapData(area.x + "|" + (area.y + 1));
            if(i>0)return true;
        }
        return false;
    }

    private Dictionary<string, WorldWarData.PosInfo> getPointList(WorldWarData.MapStatcList area)
    {
        Dictionary<string, WorldWarData.PosInfo> dic = new Dictionary<string, WorldWarData.PosInfo>();

        // An area without map data yields an empty dictionary.
        if (area.Map == null)
        {
            return dic;
        }
        int w = area.Map.GetLength(0);
        int h = area.Map.GetLength(1);

        for (int i = 0; i < w; i++)
        {
            for (int j = 0; j < h; j++)
            {
                WorldWarData.PosInfo info = new WorldWarData.PosInfo();
                // Cell indices are passed 1-based to transformTileToPoint; Dictionary.Add throws
                // if two cells map to the same point.
                Vector2 pos = Data.worldWar.transformTileToPoint(area.key, new Vector2(i + 1, j + 1));
                info.pos = pos;
                info.type = area.Map[i, j];
                dic.Add(pos.x + "|" + pos.y, info);
            }
        }

        return dic;
    }

    private void createMap()
    {
        //单块偏移x： 80   单块倾斜y：68
        initPos = new Vector3(-390, 300, 0);
        cityPos = initPos;
        group.transform.localPosition = initPos;

        //加载单块num块
        int num = createMax;
        int index = 0;
        // Builds all 154 tiles row by row, one tile per pass. Example: index 23 gives row 2,
        // column 1, so the tile sits at (80, -136) with no stagger, since row 2 is even, and is
        // named for world point (x - 4, y - 5).
        while (num > 0)
        {
            // index runs row-major across the grid, so i is the row and j the column.
            int i = index / wCount;
            int j = index % wCount;
            int px = (Data.worldWar.x - wHalf + j);
            int py = (Data.worldWar.y - hHalf + i);
            GameObject go = NGUITools.AddChild(group, floorPrefab.gameObject);
            go.SetActive(true);
            go.transform.localPosition = new Vector3(floorWidth * j + (i % 2) * gapWidth, -i * gapHeight, 0);
            go.name = px + "|" + py;
            floorList.Add(go.name, go.transform);

            WorldFloor wFloor = go.GetComponent<WorldFloor>();
            wFloor.showFloor(Data.worldWar.getPointType(px, py));
            IndexPanel.RegistUIButton(go,delegate(GameObject obj) 
            {
                print("area:" + Data.worldWar.transformPointToArea(obj.name)+" pos:"+Data.worldWar.transformPointToTile(obj.name)+" rPos:"+obj.name);
                WorldFloor wFloor2 = obj.GetComponent<WorldFloor>();

                Vector2 pos = Data.worldWar.toPoint(obj.name);
                // Tiles with a mine or a city ask the server for tile details, which come back in
                // onTileInfo; empty tiles open the move panel for that point.
                if (wFloor2.mineInfo != null || wFloor2.posInfo.city != null)
                {
                    JsonData msg2 = new JsonData();
                    msg2["x"] = pos.x;
                    msg2["y"] = pos.y;
                    Socket.Send(CMD.WorldWar_tile, msg2);
                }
                else
                {
                    if(movePanel == null)
                    {
                        movePanel = ToolKit.loadPrefab<WorldWarRemovePanel>("panles/WorldWarRemovePanel", transform, "WorldWarRemovePanel");
                    }

                    movePanel.showInfo(pos);
                }
            });

            UIEventListener.Get(go).onDragStart = OnDragStart;
            UIEventListener.Get(go).onDragEnd = OnDragEnd;

            go.transform.localScale = Vector3.one;
            num --;
            index++;
        }

        nowX = Data.worldWar.x - wHalf;
        nowY = Data.worldWar.y - hHalf;
        //一次加载范围起始点
        changeX = nowX;
        // changeX/changeY must be set before the lines below are drawn, because getRealPos
        // measures from them.
        changeY = nowY;
        //加载已有的线
        var ipe = Data.worldWar.lineList.GetEnumerator();
        while (ipe.MoveNext())
        {
            WorldWarData.LineInfo info = ipe.Current.Value;
            moveTo(info, getRealPos(info.fx, info.fy), getRealPos(info.tx, info.ty));
        }
        ipe.Dispose();

        selfTran = NGUITools.AddChild(group).transform;
        // Centre row 7 is odd, so the marker takes that row's 40 stagger and sits on the centre
        // tile.
        selfTran.localPosition = new Vector3(wHalf * floorWidth + gapWidth, -hHalf * gapHeight, 0);
        selfTran.name = "selfPos";

        middelTran = floorList[(wHalf + nowX) + "|" + (hHalf + nowY)];
    }

    private void moveMap(Vector2 pos)
    {
        // isCheck keeps Update recycling tiles during the half-second tween, and the final
        // checkMap recycles at the resting position.
        isCheck = true;
        group.transform.DOLocalMove(pos, 0.5f).SetEase(Ease.Linear).OnComplete(delegate()
        {
            isCheck = false;
            checkMap();
        });
    }

    private void moveMap(Vector2 fromPos,Vector2 pos,float time)
    {
        // First jumps to fromPos in 0.1 seconds, then pans linearly to pos over time seconds;
        // checking stays on for both steps.
        isCheck = true;
        group.transform.DOLocalMove(fromPos, 0.1f).OnComplete(delegate()
        {
            group.transform.DOLocalMove(pos, time).SetEase(Ease.Linear).OnComplete(delegate()
            {
                isCheck = false;
                checkMap();
            });
        });
    }

    private void updateMap()
    {
        // Tiles keep their names and places; only their types are redrawn from the new data.
        var ipe = floorList.GetEnumerator();
        while (ipe.MoveNext())
        {
            WorldFloor wFloor = ipe.Current.Value.GetComponent<WorldFloor>();
            wFloor.showFloor(Data.worldWar.getPointType(ipe.Current.Key));
       }
        ipe.Dispose();

        // Lines dropped from the data are removed first, then every stored line is drawn, and
        // createLine skips ids already on screen.
        checkAllLine();

        var ipe2 = Data.worldWar.lineList.GetEnumerator();
        while(ipe2.MoveNext())
        {
            WorldWarData.LineInfo info = ipe2.Current.Value;
            moveTo(info, getRealPos(info.fx, info.fy), getRealPos(info.tx, info.ty));
        }
        ipe2.Dispose();
    }

    private void checkMap()
    {
        // Helper objects move with group, so each line's points are refreshed from their world
        // positions and redrawn.
        var ipe = lineObjList.GetEnumerator();
        while(ipe.MoveNext())
        {
            List<Transform> lines = ipe.Current.Value;
            int count = lines.Count;
            for (int i = 0; i < count; i++)
            {
                lineList[ipe.Current.Key].points3[i] = new Vector3(lines[i].transform.position.x, lines[i].transform.position.y, lines[i].transform.position.z);
            }
            lineList[ipe.Current.Key].Draw3DAuto();
        }
        ipe.Dispose();

        // Grid shift in whole tiles since the last recycle. Example: d.x of 170 gives
        // round(170/80) = 2 columns. The centre moves as nowX/nowY do: moving the group right
        // shows lower x, and dragging it up shows higher y.
        Vector3 d = group.transform.localPosition - initPos;
        int dx = Mathf.RoundToInt(d.x / floorWidth);
        int dy = Mathf.RoundToInt(d.y / gapHeight);
        Data.worldWar.x -= dx;
        Data.worldWar.y += dy;

        //x
        for (int k = 0; k < Mathf.Abs(dx); k++)
        {
            //y
            for (int j = nowY; j < hCount + nowY; j++)
            {
                int i;
                Transform pTran;
                // dx > 0 means the group moved right and lower x came into view, so the rightmost
                // column is renamed to the column just left of the window. Example: nowX 10 and dx
                // 1 move column 20 to column 9. dx < 0 moves the leftmost column past the right
                // edge.
                if (dx > 0)
                {
                    pTran = floorList[(wCount + nowX - 1 - k) + "|" + j];
                    floorList.Remove(pTran.name);

                    i = nowX - 1 - k;
                }
                else
                {
                    pTran = floorList[(nowX + k) + "|" + j];;
                    floorList.Remove(pTran.name);

                    i = (wCount + nowX + k);
                }
                pTran.name = i + "|" + j;
                WorldFloor p = pTran.GetComponent<WorldFloor>();
                p.showFloor(Data.worldWar.getPointType(i, j));
                // Positions use the createMap corner, so group itself is never re-anchored; only
                // initPos moves.
                i -= changeX;

                pTran.localPosition = new Vector3(floorWidth * (i) + (j-changeY) % 2 * gapWidth, -(j-changeY) * gapHeight, 0);

                floorList[pTran.name] = pTran;
            }
        }
        if (dx != 0)
        {
            // Shifting initPos by the tiles moved leaves d under half a tile, so the next call
            // does not recycle the same columns again.
            initPos.x += dx * floorWidth;
            nowX += dx > 0 ? -dx : Mathf.Abs(dx);
        }

        //y
        for (int k2 = 0; k2 < Mathf.Abs(dy); k2++)
        {
            //x
            for (int j2 = nowX; j2 < wCount + nowX; j2++)
            {
                int i2;
                Transform pTran2;
                // dy > 0 means the group moved up and higher y came into view, so the top row
                // moves below the bottom. This pass walks the columns from the already updated
                // nowX, so it matches the window as it stands after the column pass.
                if (dy > 0)
                {
                    pTran2 = floorList[j2 + "|" + (nowY + k2)];
                    floorList.Remove(pTran2.name);
                    i2 = hCount + nowY + k2;
                }
                else
                {
                    pTran2 = floorList[j2 + "|" + (hCount + nowY - k2 - 1)];
                    floorList.Remove(pTran2.name);

                    i2 = nowY - 1 - k2;
                }
                pTran2.name = j2 + "|" + i2;
                WorldFloor p2 = pTran2.GetComponent<WorldFloor>();
                p2.showFloor(Data.worldWar.getPointType(j2, i2));

                i2 -= changeY;
                pTran2.localPosition = new Vector3(floorWidth * (j2-changeX) + i2 % 2 * gapWidth, -i2 * gapHeight, 0);

                floorList[pTran2.name] = pTran2;
            }
        }
        if (dy != 0)
        {
            initPos.y += dy * gapHeight;
            nowY += dy;
        }
        // The centre is read once the window has moved, so it is the tile now in the middle.
        middelTran = floorList[(wHalf + nowX) + "|" + (hHalf + nowY)];

        if (dx != 0 || dy != 0)
        {
            checkMapStatic();
        }
    }

    private void checkMapStatic()
    {
        // Asks for data around the centre tile only when a neighbouring area the window reaches
        // needs it; the reply goes through onLoadInfo to updateMap.
        if (checkMapData(wHalf + nowX, hHalf + nowY))
        {
            JsonData data = new JsonData();
            data["x"] = wHalf + nowX;
            data["y"] = hHalf + nowY;

            Socket.Send(CMD.WorldWar_load, data);
        }
    }
    
    /// <summary>
    /// Frame counter; with isCheck on, checkMap runs on even counts only, so every other frame.
    /// </summary>
    int count = 0;
    void Update()
    {
        count++;

        var ipe = lineList.GetEnumerator();
        while (ipe.MoveNext())
        {
            // Slides each line's texture by half a repeat per second, wrapping within one repeat.
            ipe.Current.Value.textureOffset = -Time.time * 0.5f % 1;
        }
        ipe.Dispose();

        if (selfTran != null)
        {
            // Distance from the view centre to the home marker in tile widths; beyond wHalf the
            // indicator appears with one decimal, so 480 gives 6.0.
            float dis = Vector2.Distance(middelTran.localPosition,selfTran.localPosition);
            float mDis = dis / floorWidth;
            if (mDis > wHalf)
            {
                disTxt.text = string.Format("{0:N1}", mDis) + "km";
                citySp.gameObject.SetActive(true);

                Vector3 newVector = selfTran.position - cityArrow.position;
                float length = newVector.magnitude;
                if (length > 0.001f)
                {
                    // Converts the slope to degrees. Atan covers only half a turn, so the sign of
                    // dx picks the side. Slerp by 8 * deltaTime eases the arrow toward that angle
                    // rather than snapping.
                    float c_angle = (Mathf.Rad2Deg * Mathf.Atan((selfTran.position.y - cityArrow.position.y) / (selfTran.position.x - cityArrow.position.x)));
                    c_angle = selfTran.position.x - cityArrow.position.x < 0 ? c_angle - 90 : c_angle + 90;
                    cityArrow.localRotation = Quaternion.Slerp(cityArrow.localRotation, Quaternion.Euler(0, 0, c_angle + 90), Mathf.Clamp01((8 * Time.deltaTime)));
                }
            }
            else
            {
                citySp.gameObject.SetActive(false);
            }
        }

        if (isCheck)
        {
            if (count % 2 == 0)
            {
                checkMap();
            }
        }
    }

    private WorldFloor getFloorTran(int tx,int ty)
    {
        Transform floorTran;
        // Returns null when the tile is outside the window.
        floorList.TryGetValue(tx + "|" + ty, out floorTran);
        if (floorTran != null)
        {
            return floorTran.GetComponent<WorldFloor>();
        }
        return null;
    }

    private void clearLine(int lineId)
    {
        // The indexers throw if the id was never drawn.
        Vectrosity.VectorLine line = lineList[lineId];
        Vectrosity.VectorLine.Destroy(ref line);
        lineList.Remove(lineId);

        List<Transform> lineObj = lineObjList[lineId];
        int lineCount = lineObj.Count;
        for (int i = 0; i < lineCount; i++)
        {
            Destroy(lineObj[i].gameObject);
        }
        lineObjList.Remove(lineId);

        BaseAvatar bat = armyList[lineId];
        // The tween is killed before despawning so it no longer moves the pooled object.
        bat.transform.DOKill();
        pool.Despawn(bat.transform);
        armyList.Remove(lineId);
    }

    private void clearMap()
    {
        var ipe = floorList.GetEnumerator();
        while (ipe.MoveNext())
        {
            Destroy(ipe.Current.Value.gameObject);
        }
        ipe.Dispose();
        floorList.Clear();
        // The home marker goes with the tiles; createMap makes a new one on the next getinfo.
        if (selfTran != null)
        {
            Destroy(selfTran.gameObject);
        }

        clearAllLine();
    }
    
    private void clearAllLine()
    {
        // All three dictionaries are emptied, and the avatars go back to the pool.
        var ipe = lineList.GetEnumerator();
        while (ipe.MoveNext())
        {
            Vectrosity.VectorLine line = ipe.Current.Value;
            Vectrosity.VectorLine.Destroy(ref line);
        }
        ipe.Dispose();
        lineList.Clear();

        var ipe2 = lineObjList.GetEnumerator();
        while (ipe2.MoveNext())
        {
            for (int i = 0; i < ipe2.Current.Value.Count; i++)
            {
                Destroy(ipe2.Current.Value[i].gameObject);
            }
        }
        ipe2.Dispose();
        lineObjList.Clear();

        var ipe3 = armyList.GetEnumerator();
        while (ipe3.MoveNext())
        {
            ipe3.Current.Value.transform.DOKill();
            pool.Despawn(ipe3.Current.Value.transform);
        }
        ipe3.Dispose();
        armyList.Clear();
    }


    private void checkAllLine()
    {
        // Ids are collected first and removed at the end, since a Dictionary cannot be changed
        // while it is being enumerated.
        List<int> removeList = new List<int>();

        var ipe = lineList.GetEnumerator();
        while (ipe.MoveNext())
        {
            if (!Data.worldWar.lineList.ContainsKey(ipe.Current.Key))
            {
                removeList.Add(ipe.Current.Key);
            }
        }
        ipe.Dispose();

        var ipe1 = lineList.GetEnumerator();
        while (ipe1.MoveNext())
        {
            if (removeList.Contains(ipe1.Current.Key))
            {
                Vectrosity.VectorLine line = ipe1.Current.Value;
                Vectrosity.VectorLine.Destroy(ref line);
            }
        }
        ipe1.Dispose();

        var ipe2 = lineObjList.GetEnumerator();
        while (ipe2.MoveNext())
        {
            if (removeList.Contains(ipe2.Current.Key))
            {
                for (int i = 0; i < ipe2.Current.Value.Count; i++)
                {
                    Destroy(ipe2.Current.Value[i].gameObject);
                }
            }
        }
        ipe2.Dispose();
        
        var ipe3 = armyList.GetEnumerator();
        while (ipe3.MoveNext())
        {
            if (removeList.Contains(ipe3.Current.Key))
            {
                ipe3.Current.Value.transform.DOKill();
                pool.Despawn(ipe3.Current.Value.transform);
            }
        }
        ipe3.Dispose();

        for (int i = 0; i < removeList.Count; i++)
        {
            lineList.Remove(removeList[i]);
            lineObjList.Remove(removeList[i]);
            armyList.Remove(removeList[i]);
        }

    }
}
