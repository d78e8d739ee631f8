/*
 * Pulls each object tagged Enemy that has entered this object's trigger toward this object on
 * every frame. OnTriggerEnter collects the enemies and switches the pull on, and Update then runs
 * EnemyAtract over the whole set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtractEnemy : MonoBehaviour
{
    public float speed;

    HashSet<GameObject> listOfEnemies = new HashSet<GameObject>();
    bool enemyMove ;

   
    void Start()
    {
       
    }

    void Update()
    {
        if (enemyMove==true)
        {
            EnemyAtract();
        }
      
    }
    

    private void OnTriggerEnter(Collider other)
    {

        enemyMove = true;

         if (other.tag == "Enemy")
        {
            listOfEnemies.Add(other.gameObject);
        }
    }    

    public void EnemyAtract()
    {
        foreach (GameObject go in listOfEnemies)
        {

            // Each enemy keeps its own y, so only x and z close in, by at most speed times the
            // frame time.
            if (go.transform.position != transform.position)
            {
                go.transform.position = Vector3.MoveTowards(go.transform.position,
                    new Vector3(transform.position.x, go.transform.position.y, transform.position.z), speed * Time.deltaTime);
            }
        }
    }


}
