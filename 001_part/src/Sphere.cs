/*
 * Runs a 2D ball that finishes the level when it enters the destination trigger, and bounces or
 * breaks boxes using velocities saved as it passes marker triggers. Stone bounces reuse the
 * "RecordVelocity" snapshot, and BoxThree hits check the "RecordV" snapshot, so each snapshot must
 * be taken before the matching collision.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sphere : MonoBehaviour
{
    public Collider2D destination;
    Vector2 m_preTwoVelocity=Vector2.zero,m_preThreeVelocity=Vector2.zero;
    public GameObject threeBoxParticle;
    void Start()
    {
        // Without an object named "Destination", the destination set in the inspector is kept.
        if(GameObject.Find("Destination"))
        {
            destination=GameObject.Find("Destination").GetComponent<Collider2D>();
        }

       threeBoxParticle =Resources.Load("Effect/ThreeBoxDestory")as  GameObject;



        
    }
      
    private void OnTriggerEnter2D (Collider2D collision)
    {
        if (collision == destination)
        {
            LevelTimeCount.instance.TimingStop();
            MyGameManager.instance.PlayWinMusic();
            Destroy(gameObject.GetComponent<Rigidbody2D>());
            GameStatistics.instance.FinishLevelStatistics(MyGameManager.levelNumb.ToString());
            MyGameManager.instance.ReachDestination();

        }
        
         // These are separate ifs, so one trigger can both finish the level and record a velocity.
         if(collision.gameObject.tag=="RecordVelocity"){
            m_preTwoVelocity = gameObject.GetComponent<Rigidbody2D>().velocity;
         }

         if(collision.gameObject.name=="RecordV"){
            m_preThreeVelocity = gameObject.GetComponent<Rigidbody2D>().velocity;
         }
         

        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        //碰到石頭反彈
        if (collision.gameObject.tag == "Stone")
        {
            ContactPoint2D point = collision.contacts[0];
            // Uses the snapshot instead of the current velocity: (3,-4) against normal (0,1)
            // becomes direction (0.6,0.8), speed 5.
            Vector2 target = Vector2.Reflect(m_preTwoVelocity.normalized, point.normal);

            gameObject.GetComponent<Rigidbody2D>().velocity = target.normalized * m_preTwoVelocity.magnitude;
        }

        if((collision.gameObject.name =="BoxThree(Clone)")||(collision.gameObject.name =="BoxThree")){
            // A zero snapshot, from never entering "RecordV", breaks no box.
            if(m_preThreeVelocity.magnitude>1){
                StartCoroutine(BoxThreeCollision(collision.gameObject));
            }
        }


    }
    // Each hit gets its own box, so a second hit within 0.1 s does not take over the first.
    IEnumerator BoxThreeCollision(GameObject threeBox){
        

        Vector2 destroyPos = threeBox.transform.position;
         GameObject particle=Instantiate(threeBoxParticle,destroyPos,Quaternion.identity);
       
        // The box is moved to a fixed point first and destroyed only after 0.1 s.
        threeBox.transform.position= new Vector2(-8f,-8f);
        yield return new WaitForSeconds(0.1f);

        Destroy(threeBox);

        yield return new WaitForSeconds(2f);
        // The particle stays for 2 s more.
        Destroy(particle);

    }
}
