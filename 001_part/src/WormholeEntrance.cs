/*
 * Carries a 2D body through a wormhole pair. When something with a Rigidbody2D enters this trigger
 * while the static isCanComeWorm flag is set, a coroutine stores its velocity, removes its physics
 * body and plays the entry effect. It then waits, moves the body to the exit point of
 * "Wormhole2(Clone)", plays the exit effect and waits again. Finally it re-adds a Rigidbody2D of
 * mass 2, with a velocity chosen by the rotations of both wormholes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WormholeEntrance : MonoBehaviour
{
    public static bool isCanComeWorm = true;
    public static bool isWorming = false;
    GameObject comeObj;

    // Start is called before the first frame update
    void Start()
    {
        isWorming = false;
        isCanComeWorm = true;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (isCanComeWorm && collision.GetComponent<Rigidbody2D>())//为了区分是否是火箭
        {
            // A later entry overwrites comeObj, so the coroutine copies it into a local at its
            // start.
            comeObj = collision.gameObject;
            StartCoroutine("ComingWormhole1");
        }
    }

    Vector2 m_preVelocity = Vector2.zero;

    IEnumerator ComingWormhole1()
    {
        isWorming = true;
        GameObject comeGameObj = comeObj;
        // Read before the Rigidbody2D is destroyed; the body has no physics during the transit.
        m_preVelocity = comeGameObj.GetComponent<Rigidbody2D>().velocity;
        MyGameManager.instance.PlayComeWormhole(comeGameObj);
        Destroy(comeGameObj.GetComponent<Rigidbody2D>());
        yield return new WaitForSeconds(0.3f);
        comeGameObj.transform.position = GameObject.Find("Wormhole2(Clone)/OutPosition").transform.position;
        MyGameManager.instance.PlayOutWormhole(comeGameObj);
        comeGameObj.transform.rotation = Quaternion.identity;
        yield return new WaitForSeconds(0.3f);

        // Exact Vector3 comparisons: only z angles of exactly 0 or 90 pick a branch.
        if (GameObject.Find("Wormhole(Clone)").transform.eulerAngles == new Vector3(0, 0, 0))
        {
            if (GameObject.FindGameObjectWithTag("Wormhole2").transform.eulerAngles == new Vector3(0, 0, 90))
            {//上下入口
                Vector2 oldVelocityDir = new Vector2(1, 0);

                comeGameObj.AddComponent<Rigidbody2D>();
                comeGameObj.GetComponent<Rigidbody2D>().mass = 2;
                //保持原来速度竖直方向大小
                float t_length = new Vector2(0,m_preVelocity.y).magnitude;
                // Velocity (3,-4) gives t_length 4 and an exit velocity of (4,0), always to the
                // right.
                comeGameObj.GetComponent<Rigidbody2D>().velocity = t_length * oldVelocityDir;
            }
            else if (GameObject.FindGameObjectWithTag("Wormhole2").transform.eulerAngles == new Vector3(0, 0, 0))
            {
                // The body is normally missing here, since it was destroyed before the first wait.
                if (comeGameObj.GetComponent<Rigidbody2D>() == null)
                {
                    comeGameObj.AddComponent<Rigidbody2D>();
                }
                comeGameObj.GetComponent<Rigidbody2D>().mass = 2;
                comeGameObj.GetComponent<Collider2D>().enabled = true;
            }

        }
        else if (GameObject.Find("Wormhole(Clone)").transform.eulerAngles == new Vector3(0, 0, 90))
        {   //左入口
            if (GameObject.FindGameObjectWithTag("Wormhole2").transform.eulerAngles == new Vector3(0, 0, 90))
            { //左右出口
                Vector2 oldVelocityDir = new Vector2(1, 0);

                comeGameObj.AddComponent<Rigidbody2D>();
                comeGameObj.GetComponent<Rigidbody2D>().mass = 2;
                comeGameObj.GetComponent<Collider2D>().enabled = true;
                //保持原来速度水平方向大小
                float t_length = new Vector2(m_preVelocity.x,0).magnitude;
                // Velocity (-5,2) gives t_length 5 and an exit velocity of (5,0).
                comeGameObj.GetComponent<Rigidbody2D>().velocity = t_length * oldVelocityDir;

            }
            else if (GameObject.FindGameObjectWithTag("Wormhole2").transform.eulerAngles == new Vector3(0, 0, 0))//左右进上下出
            {
                comeGameObj.AddComponent<Rigidbody2D>();

                comeGameObj.GetComponent<Rigidbody2D>().mass = 2;
                comeGameObj.GetComponent<Collider2D>().enabled = true;
            }
        }
        isWorming = false;
    }
}
