/*
 * Lets a tool image in the UI be pressed to select its tool, dragged across the placement area and
 * dropped there to spawn the selected box prefab. It also handles scene clicks and taps for
 * placing, cancelling and returning wormholes and boxes. OnPointerDown picks the tool through
 * MyGameManager by this object's name. OnBeginDrag stores the grab offset, OnDrag moves the image
 * and shows a ray preview while Check finds it inside the area, and OnEndDrag spawns the prefab
 * and lowers that box's count. Update raycasts each new press: road markers receive a pending
 * wormhole, and other pieces can be returned with a double press. Selection, counts and mode flags
 * are MyGameManager statics shared by every instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlaceObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Start allocates five slots, and each successful drop writes its spawned box into slot
    /// placeObjectIndex.
    /// </summary>
    public static GameObject[] placeObject;
    //放置的物体数组的长度，通过该变量放置物体
    public static int placeObjectIndex = 0;

    /// <summary>
    /// Set in Awake, so when several tool images exist, the one kept here is whichever woke last.
    /// </summary>
    public static PlaceObject instance;
    /// <summary>
    /// Static, so every tool image shares it: while any drag is unfinished, OnPointerDown on any
    /// image skips selection until OnEndDrag sets it back to true.
    /// </summary>
    public static bool isFinishDragTool = true;//上一次拖拽是否完成
    //放置区域
    public GameObject space;
    public GameObject ray;
    /// <summary>
    /// World position of the placement area. OnDrag pins the dragged image's y to it, and it stays
    /// zero when PlayObjArea is not found.
    /// </summary>
    Vector3 spaceVector;
    RectTransform spaceRect;
    /// <summary>
    /// Screen-space centre of the dragged image, refreshed in OnDrag and read by Check.
    /// </summary>
    Vector3 screenImgRect;
    /// <summary>
    /// Where the image was when the drag began; it is put back there after every box drop.
    /// </summary>
    Vector3 beginPosition;
    Vector2 worldPosition;
    //获取被拖拽物体的坐标信息和偏移量
    RectTransform imgRect;
    /// <summary>
    /// Image position minus the pointer's world point at drag start, added back in OnDrag so the
    /// grab point stays under the pointer.
    /// </summary>
    Vector3 offset;

    /// <summary>
    /// Preview instance of the Ray prefab, created on the first in-area drag frame and destroyed
    /// when a box drop ends.
    /// </summary>
    GameObject rayObject;

    GameObject hitObj;

    /// <summary>
    /// Real time of the last press that reached the double-press check. Because it starts at 0, a
    /// press within the app's first half second also counts as a double press.
    /// </summary>
    float lastPressTime = 0;
    float pressTime;
    /// <summary>
    /// Pose of a removed blue piece, kept so BuildRoadWorm can put a road marker back in its place
    /// after the 0.2 s delay; the yellow pair below does the same for the yellow piece.
    /// </summary>
    Vector3 roadBWormPos;
    Vector3 roadBWormRot;

    Vector3 roadYWormPos;
    Vector3 roadYWormRot;

    /// <summary>
    /// Queue flags for BuildRoadWorm: each one set by a delete makes the next BuildRoadWorm call
    /// rebuild that marker and then clears it.
    /// </summary>
    bool isBlueWorm;
    bool isYellWorm;

    /// <summary>
    /// Pointers pressed on this image minus those released. Drag start and drag moves only act when
    /// exactly one is down, and drop handling only acts once it is back at zero.
    /// </summary>
    int TouchCount;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        isBlueWorm = false;
        isYellWorm = false;
        isFinishDragTool = true;
        // The ray preview prefab comes from a Resources folder. If PlayObjArea is missing,
        // spaceRect stays null and spaceVector stays zero.
        ray = Resources.Load("Ray") as GameObject;
        space = GameObject.Find("PlayObjArea");
        if (GameObject.Find("PlayObjArea"))
        {
            spaceRect = space.GetComponent<RectTransform>();
        }

        placeObject = new GameObject[5];
        imgRect = GetComponent<RectTransform>();
        if (space)
        {
            spaceVector = space.transform.position;
        }
        hitObj = new GameObject();
    }

    /// <summary>
    /// The tool is chosen by this GameObject's name, so the tool images must keep the names
    /// compared here. A press during an unfinished drag changes only TouchCount.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        TouchCount++;
        if (isFinishDragTool)
        {
            if (gameObject.name == "BlueWormhole")
            {
                MyGameManager.instance.SelectBuleWormhole();
            }
            else if (gameObject.name == "YellowWormhole")
            {
                MyGameManager.instance.SelectYellowWormhole();

                //若黄虫洞引导按下动画显示，关闭动画后显示蓝引导动画
                if (GameObject.Find("GameUI/TeachWorm"))
                {
                    MyGameManager.instance.StopWormTeachOne();
                    MyGameManager.instance.StartWormTeachTwo();

                }
            }
            else if (gameObject.name == "OneBox")
            {
                MyGameManager.instance.SelectOneBox(true);
            }
            else if (gameObject.name == "TwoBox")
            {
                MyGameManager.instance.SelectTwoBox(true);
            }
            else if (gameObject.name == "ThreeBox")
            {
                MyGameManager.instance.SelectThreeBox(true);
            }
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        TouchCount--;
    }

    //拖拽开始
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Runs only with a single pointer down on this image. Each box tool greys the other four
        // tool buttons, so only the dragged one looks active.
        if (TouchCount == 1)
        {
            isFinishDragTool = false;
            //开始拖拽时先取消其他工具的选中
            if (gameObject.name == "OneBox")
            {
                MyGameManager.instance.ChangeGrey(GameObject.Find("TwoBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("ThreeBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("YellowWormhole"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("BlueWormhole"));
            }
            if (gameObject.name == "TwoBox")
            {
                MyGameManager.instance.ChangeGrey(GameObject.Find("OneBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("ThreeBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("YellowWormhole"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("BlueWormhole"));
            }
            if (gameObject.name == "ThreeBox")
            {
                MyGameManager.instance.ChangeGrey(GameObject.Find("OneBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("TwoBox"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("YellowWormhole"));
                MyGameManager.instance.ChangeGrey(GameObject.Find("BlueWormhole"));
            }

            //如果触摸，按照拖拽的触摸位置设置为图片的世界位置
            Vector3 worldPos;
            // Example: with the image at x 300 and the pointer at x 310, offset.x is -10, so a
            // later pointer at x 400 puts the image at x 390.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(imgRect, eventData.position, eventData.pressEventCamera, out worldPos);
            //将起始值赋给初始值
            beginPosition = transform.position;
            //将求得的偏移量给相关变量
            offset = transform.position - worldPos;
        }
    }
    //拖动中
    public void OnDrag(PointerEventData eventData)
    {
        if (TouchCount == 1)
        {
            if (!isFinishDragTool)
            {
                //若是初次使用，拖动后关闭引导动画
                if (!MyGameManager.isFirstTeachFinish && GameObject.Find("GameUI/Teach"))
                {
                    MyGameManager.instance.StopFirstTeachAnim();
                }

                Vector3 worldPos;
                RectTransformUtility.ScreenPointToWorldPointInRectangle(imgRect, eventData.position, eventData.pressEventCamera, out worldPos);
                //若触摸的是魔方，则将图片的坐标设置为拖拽时的位置
                if (MyGameManager.selectObject == MyGameManager.instance.oneBox ||
                    MyGameManager.selectObject == MyGameManager.instance.twoBox ||
                    MyGameManager.selectObject == MyGameManager.instance.threeBox)
                {
                    // While dragged, the image shrinks to 45x45, and OnEndDrag sets it back to
                    // 50x50. It follows the pointer only in x, with y fixed to the placement area
                    // and z at zero, and only when a box is the selected tool.
                    imgRect.sizeDelta = new Vector2(45, 45);
                    imgRect.position = new Vector3(worldPos.x + offset.x, spaceVector.y, 0);
                    screenImgRect = Camera.main.WorldToScreenPoint(imgRect.position);
                    // While all four corners lie inside the area, the ray preview is shown,
                    // created at most once per drag; otherwise it is hidden.
                    if (Check())
                    {
                        if (!rayObject)
                        {
                            rayObject = Instantiate(ray, transform.position, Quaternion.identity);
                        }
                        rayObject.SetActive(true);
                        // imgRect.position goes through Camera.main.ScreenToWorldPoint and is
                        // stored in a Vector2, so the preview's z becomes 0.
                        Vector2 rayPoint = Camera.main.ScreenToWorldPoint(imgRect.position);
                        rayObject.transform.position = rayPoint;
                    }
                    else
                    {
                        if (rayObject)
                        {
                            rayObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    //拖拽结束
    public void OnEndDrag(PointerEventData eventData)
    {
        // OnPointerUp has already lowered TouchCount, so this only acts once no pointer on the
        // image is still down. Wormhole selections skip the spawn path here, because Update places
        // them on road markers.
        if (TouchCount == 0)
        {
            offset = Vector2.zero;
            if (MyGameManager.selectObject != MyGameManager.instance.blueWormhole && MyGameManager.selectObject != MyGameManager.instance.yellowWormhole)
            {
                if (GameObject.Find("GameUI/Teach"))
                {
                    MyGameManager.instance.StartScendTeachAnim();
                }
                // Check reuses screenImgRect from the last OnDrag but the size set here, so each
                // corner is tested 25 pixels from the centre instead of 22.5.
                imgRect.sizeDelta = new Vector2(50, 50);
                if (Check())
                {
                    //将屏幕坐标转换为世界坐标，给编辑区的物体赋值坐标
                    worldPosition = Camera.main.ScreenToWorldPoint(transform.position);

                    // The spawned box goes into slot placeObjectIndex, and the image jumps back to
                    // where the drag began.
                    placeObject[placeObjectIndex] = Instantiate(MyGameManager.selectObject, worldPosition, Quaternion.identity);
                    transform.position = beginPosition;

                    // Each box kind lowers its own count and updates its "x" label. When a count
                    // reaches 0, for example oneBoxCount going from 1 to 0, that tool is greyed
                    // and the other four are made white; otherwise all five are made white.
                    if (MyGameManager.selectObject == MyGameManager.instance.oneBox)
                    {
                        MyGameManager.oneBoxCount--;
                        GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
                        if (MyGameManager.oneBoxCount == 0)
                        {
                            MyGameManager.instance.ChangeGrey(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));

                        }
                        else
                        {
                            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
                        }
                    }
                    else if (MyGameManager.selectObject == MyGameManager.instance.twoBox)
                    {
                        MyGameManager.twoBoxCount--;
                        GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();

                        if (MyGameManager.twoBoxCount == 0)
                        {
                            MyGameManager.instance.ChangeGrey(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));

                        }
                        else
                        {
                            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
                        }
                    }
                    else if (MyGameManager.selectObject == MyGameManager.instance.threeBox)
                    {
                        MyGameManager.threeBoxCount--;
                        GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();

                        if (MyGameManager.threeBoxCount == 0)
                        {
                            MyGameManager.instance.ChangeGrey(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));

                        }
                        else
                        {
                            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                            MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
                        }
                    }


                }
                else
                {
                    // Outside the area nothing is spawned and the image returns to its start
                    // position.
                    transform.position = beginPosition;
                }
                Destroy(rayObject);
            }
            // Reset even for wormhole tools, so the next press on any tool image can select again.
            isFinishDragTool = true;
        }

    }

    /// <summary>
    /// Builds the four corners from the centre plus or minus half of sizeDelta, treated as screen
    /// pixels. For example, centre (100,200) with size 45 gives x 77.5 or 122.5 and y 177.5 or
    /// 222.5. It returns false at the first corner that spaceRect, as seen by Camera.main, does not
    /// contain.
    /// </summary>
    bool Check()
    {
        //如果图片的位置在放置区域内，则返回可以布置，否则比较图片的四角的屏幕坐标，如果有大于了放置区域，则返回不可放置
        Vector2[] positions = new Vector2[4];

        //找到四个点
        positions[0] = screenImgRect - new Vector3(imgRect.sizeDelta.x / 2, imgRect.sizeDelta.y / 2);
        positions[1] = screenImgRect - new Vector3(imgRect.sizeDelta.x / 2, -imgRect.sizeDelta.y / 2);
        positions[2] = screenImgRect - new Vector3(-imgRect.sizeDelta.x / 2, imgRect.sizeDelta.y / 2);
        positions[3] = screenImgRect - new Vector3(-imgRect.sizeDelta.x / 2, -imgRect.sizeDelta.y / 2);
        //监测有没有点在放置区域外
        for (int i = 0; i < 4; i++)
        {
            if (!RectTransformUtility.RectangleContainsScreenPoint(spaceRect, positions[i], Camera.main))
            {
                return false;
            }
        }
        return true;

    }
    /// <summary>
    /// Replaces a road marker with the selected wormhole at the marker's position, using its local
    /// Euler angles as rotation, and ends blue placement mode. With no Wormhole2(Clone) present,
    /// isFinishWorm is set false and Wormhole(Clone)'s collider is made solid; with both present,
    /// isFinishWorm is set true.
    /// </summary>
    private void BuidBlueWormhole(GameObject wormholeRoad)
    {
        //获取目标位置
        Vector2 position = wormholeRoad.transform.position;
        Instantiate(MyGameManager.selectObject, position, Quaternion.Euler(wormholeRoad.transform.localEulerAngles));

        //一次放置完成后将相关变量设置为false
        MyGameManager.isPlaceBlueWormh = false;
        MyGameManager.instance.ChangeGrey(GameObject.Find("BlueWormhole"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
        //放置区域中显示虫洞停转
        if (!GameObject.Find("Wormhole2(Clone)"))
        {
            MyGameManager.isFinishWorm = false;
            GameObject.Find("Wormhole(Clone)").GetComponent<Collider2D>().isTrigger = false;
        }
        if (GameObject.Find("Wormhole(Clone)") && GameObject.Find("Wormhole2(Clone)"))
        {
            MyGameManager.isFinishWorm = true;
        }


        // The marker is used up, so no second piece can go on this spot until deleting the piece
        // rebuilds a marker there.
        Destroy(wormholeRoad);
        //放置结束停止相应的动画
        MyGameManager.instance.StopWormhPlaceAnim(GameObject.Find("BlueWormhole"));


    }
    /// <summary>
    /// Does the same marker replacement for the yellow piece. If the teaching UI is present, it
    /// calls StopWormTeachTwo unless isWormTeachTwoFinish is set, and StartScendTeachAnim unless
    /// isTeachSphereDrop is set. When Wormhole(Clone) exists, isFinishWorm becomes true and that
    /// piece's collider turns into a trigger; otherwise isFinishWorm is false.
    /// </summary>
    private void BuildYellowWormhole(GameObject wormRoad)
    {
        //获取目标位置
        Vector2 position = wormRoad.transform.position;
        Instantiate(MyGameManager.selectObject, position, Quaternion.Euler(wormRoad.transform.localEulerAngles));
        //一次放置完成后将相关变量设置为false
        MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
        MyGameManager.instance.ChangeGrey(GameObject.Find("YellowWormhole"));
        MyGameManager.isPlaceYellowWormh = false;
        //放置区域中显示虫洞停转
        if (GameObject.Find("GameUI/TeachWorm"))
        {
            if (!MyGameManager.isWormTeachTwoFinish)
            {
                MyGameManager.instance.StopWormTeachTwo();
            }
            if (!MyGameManager.isTeachSphereDrop)
            {
                MyGameManager.instance.StartScendTeachAnim();
            }
        }
        MyGameManager.instance.ChangeGrey(GameObject.Find("YellowWormhole"));
        //如果没有虫洞出口，则提示虫洞不稳定
        if (!GameObject.Find("Wormhole(Clone)"))
        {
            MyGameManager.isFinishWorm = false;

        }
        else if (GameObject.Find("Wormhole(Clone)"))
        {
            MyGameManager.isFinishWorm = true;
            GameObject.Find("Wormhole(Clone)").GetComponent<Collider2D>().isTrigger = true;
        }
        Destroy(wormRoad);
        MyGameManager.isPlaceYellowWormh = false;

        //放置结束停止相应的动画
        MyGameManager.instance.StopWormhPlaceAnim(GameObject.Find("YellowWormhole"));

    }


    /// <summary>
    /// Starts returning a blue piece. It sets isDeleteingWorm, which Update checks before any
    /// further wormhole delete, clears WormholeEntrance.isCanComeWorm, stores the pose and
    /// schedules BuildRoadWorm in 0.2 s to put a road marker there. isFinishWorm ends false if
    /// Wormhole2(Clone) still exists and true if not.
    /// </summary>
    private void DeleteBlueWormh(GameObject blueWormh)
    {
        MyGameManager.isDeleteingWorm = true;
        isBlueWorm = true;
        WormholeEntrance.isCanComeWorm = false;
        roadBWormPos = blueWormh.transform.position;
        roadBWormRot = blueWormh.transform.localEulerAngles;
        Invoke("BuildRoadWorm", 0.2f);
        if (GameObject.Find("Wormhole2(Clone)"))
        {
            MyGameManager.isFinishWorm = false;
        }
        else if (!GameObject.Find("Wormhole2(Clone)"))
        {
            MyGameManager.isFinishWorm = true;
        }
        
    }
    /// <summary>
    /// Yellow counterpart of DeleteBlueWormh. It also makes the YellowWormhole tool white again,
    /// and if Wormhole(Clone) is still placed, it sets isFinishWorm false and makes that piece's
    /// collider solid.
    /// </summary>
    private void DeleteYellowWormh(GameObject yellowWormh)
    {
        MyGameManager.isDeleteingWorm = true;
        isYellWorm = true;
        roadYWormPos = yellowWormh.transform.position;
        roadYWormRot = yellowWormh.transform.localEulerAngles;
        Invoke("BuildRoadWorm", 0.2f);
        MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
        if (GameObject.Find("Wormhole(Clone)"))
        {
            MyGameManager.isFinishWorm = false;
            GameObject.Find("Wormhole(Clone)").GetComponent<Collider2D>().isTrigger = false;
        }
        else if(!GameObject.Find("Wormhole(Clone)"))
        {
           MyGameManager.isFinishWorm = true ;
        }
      
    }
    /// <summary>
    /// Called by name through Invoke from both delete methods, so the string there must match this
    /// name. For each side still queued, it loads the RoadWormhole prefab from Resources.
    /// </summary>
    public void BuildRoadWorm()
    {
        if (isBlueWorm)
        {
            Instantiate(Resources.Load("RoadWormhole"), roadBWormPos, Quaternion.Euler(roadBWormRot));
            isBlueWorm = false;
        }
        if (isYellWorm)
        {
            Instantiate(Resources.Load("RoadWormhole"), roadYWormPos, Quaternion.Euler(roadYWormRot));
            isYellWorm = false;

        }
    }

    /// <summary>
    /// Ends any pending wormhole placement and stops its tool animation. Unless the sphere is
    /// moving, the box tools turn white, and each wormhole tool turns white only while its own
    /// piece is absent. With just Wormhole(Clone) placed, only YellowWormhole is whitened; with
    /// neither placed, both are, and isFinishWorm becomes true.
    /// </summary>
    public void CancelPlaceWormh()
    {
        if (MyGameManager.isPlaceBlueWormh)
        {
            MyGameManager.instance.StopWormhPlaceAnim(GameObject.Find("BlueWormhole"));
            MyGameManager.isPlaceBlueWormh = false;
        }
        if (MyGameManager.isPlaceYellowWormh)
        {
            MyGameManager.instance.StopWormhPlaceAnim(GameObject.Find("YellowWormhole"));
            MyGameManager.isPlaceYellowWormh = false;
        }
        if (!MyGameManager.isSphereMove)
        {
            //放置出口后恢复颜色变化
            MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
            MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
            MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
            if (GameObject.Find("Wormhole(Clone)") && !GameObject.Find("Wormhole2(Clone)"))
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
            }
            if (!GameObject.Find("Wormhole(Clone)") && GameObject.Find("Wormhole2(Clone)"))
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));

            }
            if (!GameObject.Find("Wormhole(Clone)") && !GameObject.Find("Wormhole2(Clone)"))
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
                MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
                MyGameManager.isFinishWorm = true;
            }
        }
    }
    void Update()
    {

        // Handles each new mouse press or first-touch begin. A Raycast with a zero direction only
        // tests for the 2D collider under the mouse position.
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider == null)
            {
                // The mouse uses pointer id -1 and a touch uses its fingerId. A press over UI does
                // not cancel placement, while a press on empty scene space does.
                int pointerId = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
                if (!EventSystem.current.IsPointerOverGameObject(pointerId))
                {
                    CancelPlaceWormh();
                }
            }

            if (hit.collider != null)
            {
                if (hit.collider.tag != "WormholeRoad")
                {
                    // Any hit other than a road marker cancels wormhole placement before the
                    // double-press check runs.
                    CancelPlaceWormh();
                    if (!MyGameManager.isPlaceBlueWormh && !MyGameManager.isPlaceYellowWormh)
                    {
                        // A double tap is two presses within 0.5 s of real time, unaffected by
                        // timeScale. Presses at 3.2 s and 3.6 s return the piece. lastPressTime
                        // moves on every press that reaches this check, so a third quick press
                        // counts again.
                        pressTime = Time.realtimeSinceStartup;
                        if (pressTime - lastPressTime < 0.5)
                        {
                            // A double press on a placed piece returns it through TakeBackTool.
                            // Wormholes are returned only when no delete is running and
                            // WormholeEntrance.isWorming is false, boxes only while isBackTool is
                            // false, and a box's label is then refreshed from its count. While the
                            // sphere moves, a warning is shown instead.
                            if (!MyGameManager.isSphereMove)
                            {
                                if (hit.collider.name == "Wormhole(Clone)")
                                {
                                    if (!MyGameManager.isDeleteingWorm && !WormholeEntrance.isWorming)
                                    {

                                        DeleteBlueWormh(hit.collider.gameObject);
                                        MyGameManager.instance.TakeBackTool(hit.collider.gameObject);

                                    }
                                }
                                else if (hit.collider.name == "Wormhole2(Clone)")
                                {
                                    if (!MyGameManager.isDeleteingWorm && !WormholeEntrance.isWorming)
                                    {
                                        DeleteYellowWormh(hit.collider.gameObject);
                                        MyGameManager.instance.TakeBackTool(hit.collider.gameObject);
                                    }
                                }
                                else
                               if (hit.collider.name == "BoxOne(Clone)" && !MyGameManager.isBackTool)
                                {

                                    //被摧毁的物体返还
                                    MyGameManager.instance.TakeBackTool(hit.collider.gameObject);
                                    if (GameObject.Find("OneBoxCount"))
                                    {
                                        GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
                                        MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));

                                    }
                                }
                                else if (hit.collider.name == "BoxTwo(Clone)" && !MyGameManager.isBackTool)
                                {

                                    //被摧毁的物体返还
                                    MyGameManager.instance.TakeBackTool(hit.collider.gameObject);
                                    GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
                                    MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
                                }
                                else if (hit.collider.name == "BoxThree(Clone)" && !MyGameManager.isBackTool)
                                {

                                    //被摧毁的物体返还
                                    MyGameManager.instance.TakeBackTool(hit.collider.gameObject);
                                    GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
                                    MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
                                }
                            }
                            else
                            {
                                MyGameManager.instance.WarnWindow("SphereMoving");

                            }

                        }
                        lastPressTime = pressTime;
                    }

                }
                //摆放虫洞
                if (hit.collider.tag == "WormholeRoad")
                {

                    // A road marker takes a wormhole only while a placement mode is on, and the
                    // selected tool decides which piece is built.
                    if (MyGameManager.isPlaceBlueWormh || MyGameManager.isPlaceYellowWormh)
                    {
                        //摆放虫洞入口

                        if (MyGameManager.selectObject == MyGameManager.instance.blueWormhole)
                        {

                            BuidBlueWormhole(hit.collider.gameObject);
                        }
                        //摆放虫洞出口


                        else if (MyGameManager.selectObject == MyGameManager.instance.yellowWormhole)
                        {

                            BuildYellowWormhole(hit.collider.gameObject);
                        }


                    }
                }
            }
        }
    }


}
