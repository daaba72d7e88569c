/*
 * Acts as a pressure plate. While at least one qualifying object overlaps it, the linked platform
 * slides toward an end marker; once all have left, the platform slides back to where it was at
 * Start. The trigger callbacks only count overlaps, swap the pressed and released child objects,
 * and set the move or return flag. Update does the movement each frame until the platform is
 * within 0.02 units of its target.
 */
using UnityEngine;

public class MoveRoadTrigger : MonoBehaviour
{
    public float roadMoveSpeed=4;//路移动的速度
    public GameObject moveRoad;
    public Vector3 startPosition;//路的初始位置
    public GameObject endPosition;//路的终点位置

    private int triggerObjCount;//碰到触发条件物体的数量
    private bool isMoveRoad;//路是否要移动了
    private bool isBackRoad;//路是否要返回了
    private bool isArrived;//是否到达最终位置
    Animator animator;//动画

    private bool isTriggerDown;//按钮是否按下

    // Start is called before the first frame update
    void Start()
    {
       
       // Triggers named RoadTrigger through RoadTrigger (3) pick their platform and end marker
       // under RoadMoves by the matching suffix; any other name keeps the inspector values.
       if(gameObject.name == "RoadTrigger")
        {
            moveRoad = GameObject.Find("RoadMoves").transform.Find("RoadMove").transform.Find("RoadMove").gameObject;
            endPosition = GameObject.Find("RoadMoves").transform.Find("RoadMove").transform.Find("EndPosition").gameObject;
        }
       
       if(gameObject.name == "RoadTrigger (1)")
        {
            moveRoad = GameObject.Find("RoadMoves").transform.Find("RoadMove (1)").transform.Find("RoadMove").gameObject;
            endPosition = GameObject.Find("RoadMoves").transform.Find("RoadMove (1)").transform.Find("EndPosition").gameObject;
        }
       
        if(gameObject.name == "RoadTrigger (2)")
        {
            moveRoad = GameObject.Find("RoadMoves").transform.Find("RoadMove (2)").transform.Find("RoadMove").gameObject;
            endPosition = GameObject.Find("RoadMoves").transform.Find("RoadMove (2)").transform.Find("EndPosition").gameObject;
        }
        
        if( gameObject.name == "RoadTrigger (3)")
        {
            moveRoad = GameObject.Find("RoadMoves").transform.Find("RoadMove (3)").transform.Find("RoadMove").gameObject;
            endPosition = GameObject.Find("RoadMoves").transform.Find("RoadMove (3)").transform.Find("EndPosition").gameObject;
        }

        // The return target is fixed once here, from the platform's position when the scene
        // starts.
        startPosition = moveRoad.transform.position;
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders with these exact names count. Unity appends "(Clone)" to instantiated
        // objects, so the boxes must be spawned copies.
        if (collision.name == "BoxOne(Clone)" || collision.name == "BoxTwo(Clone)" 
            || collision.name == "BoxThree(Clone)" ||collision.name=="Sphere" )
        {
            // Counts overlaps so the plate stays down while any object remains; with two boxes on
            // it, one leaving drops the count to 1 and nothing changes.
            triggerObjCount++;
            if (triggerObjCount > 0)
            {
                //按钮按下动画
                if (!isTriggerDown)
                {
                    Debug.Log("按下");
                    gameObject.transform.Find("Trigger2").gameObject.SetActive(true);
                    gameObject.transform.Find("Trigger1").gameObject.SetActive(false);

                    isTriggerDown = true;
                }

                isMoveRoad = true;
                // Clearing the return flag lets a new press turn a returning platform back toward
                // the end marker.
                isBackRoad = false;
            }
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "BoxOne(Clone)" || collision.name == "BoxTwo(Clone)"
            || collision.name == "BoxThree(Clone)" || collision.name == "Sphere")
        {
            triggerObjCount--;
            if (triggerObjCount == 0)
            {
                gameObject.transform.Find("Trigger2").gameObject.SetActive(false);
                gameObject.transform.Find("Trigger1").gameObject.SetActive(true);
                isTriggerDown = false;

                Debug.Log("返回 ");
                isBackRoad = true;
                isMoveRoad = false;
            }
        }
    }

    void Update()
    {
        if (isMoveRoad)
        {
            //判断是否到达指定位置
            if ((moveRoad.transform.position - endPosition.transform.position).magnitude > 0.02f)
            {
                StartMoveRoad();

            }
            else
            {
                isMoveRoad = false;
            }
        }
        if (isBackRoad)
        {
            //判断是否回到初始位置
            if ((moveRoad.transform.position - startPosition).magnitude > 0.02f)
            {
                StartBackRoad();

            }
            else
            {
                isBackRoad = false;
            }
        }
    }
    //路开始移动
    public void StartMoveRoad()
    {
        // MoveTowards never overshoots. At the default speed of 4 and 60 frames per second, a
        // frame moves the platform at most about 0.067 units.
        moveRoad.transform.position = Vector3.MoveTowards(moveRoad.transform.position, endPosition.transform.position, roadMoveSpeed * Time.deltaTime);
    }

    //路开始返回
    public void StartBackRoad()
    {
        moveRoad.transform.position = Vector3.MoveTowards(moveRoad.transform.position, startPosition, roadMoveSpeed * Time.deltaTime);
    }
}
