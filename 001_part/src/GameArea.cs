/*
 * Reacts to objects leaving this 2D trigger area. When the sphere leaves, it calls SphereBack.
 * When a box clone leaves, it is destroyed and counted by its kind in MyGameManager's static
 * counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameArea : MonoBehaviour {


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name == "Sphere")
        {
            MyGameManager.instance.SphereBack();
        }
        // Boxes are matched by their instantiated clone names. Each box is destroyed before its
        // count rises, and the count label is updated only if it exists in the scene; for example,
        // a count going from 2 to 3 shows x3.
        if (collision.gameObject.name == "BoxOne(Clone)")
        {
            Destroy(collision.gameObject);
            MyGameManager.oneBoxCount++;
            if (GameObject.Find("OneBoxCount"))
            {
                GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            }
            // The box icon is turned white only while the sphere is at rest.
            if (!MyGameManager.isSphereMove)
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
            }
        }
        else if (collision.name == "BoxTwo(Clone)")
        {
            Destroy(collision.gameObject);
            MyGameManager.twoBoxCount++;
            if (GameObject.Find("TwoBoxCount"))
            {
                GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            }
            if (!MyGameManager.isSphereMove)
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
            }
        }
        else if (collision.name == "BoxThree(Clone)")
        {
            Destroy(collision.gameObject);
            MyGameManager.threeBoxCount++;
            if (GameObject.Find("ThreeBoxCount"))
            {
                GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
            }
            if (!MyGameManager.isSphereMove)
            {
                MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
            }
        }
    }



}
