/*
 * Moves the player's hole forward along x while play runs and lets the pointer drag it sideways,
 * with z kept between -5 and 5. Enemies that enter its trigger are collected and pulled toward it
 * each frame, and leaving the trigger releases them. Update also handles the Escape key, which
 * opens a platform exit screen or a local exit panel, and it scrolls the hole's texture.
 */
using System.Collections.Generic;
using UnityEngine;
using Obdatec;
using Obdatec.Extend;

public class PlayerMovment : MonoBehaviour
{
    public float speed;
    bool enemyMove = false;
    public GameObject Hole;
    Renderer rendererHole;
    Rigidbody rb;
    public Camera mainCamera;
    public LayerMask groundLayer;
    HashSet<GameObject> listOfEnemies = new HashSet<GameObject>();
    private bool allowControl = true;
    Vector3 playerOffset;
    Transform jumpingPart;
    bool isDragging;
    public PowerHole Powerbar;
    public void AllowControlPlayer(bool value)
    {
        allowControl = value;
    }

    float sensitivity = 1500;

    void Awake()
    {
        rendererHole = Hole.GetComponent<Renderer>();
        rb = GetComponent<Rigidbody>();
    }
    /// <summary>
    /// ExitPanelUI shares this flag and clears it when its panel closes, so Exit opens a new panel
    /// only after the previous one has been closed.
    /// </summary>
    public static bool isExistExitPanel;

    void Start()
    {
        // The player starts at x = 5 whatever x it was placed at.
        transform.position = new Vector3(5, transform.position.y, transform.position.z);
    }

    void Exit()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("exitttttttttIsSupportExit" + gameObject.name+"kkk");
            // When the platform handles exit itself, its screen opens and the return skips the
            // exit_game ad. Otherwise the ad is requested even if a panel is already open.
            bool isExit = MonoSingleton<PayManager,PayBase>.Instance.IsSupportExit();
            Debug.Log("isExit" + isExit);
            if (isExit == true)
            {
                MonoSingleton<PayManager,PayBase>.Instance.OpenExitGame();
                return;
            }
            else if (isExistExitPanel == false)
            {
                // ExitPanelUI's buttons undo this pause.
                Time.timeScale = 0;
                isExistExitPanel = true;
                Instantiate(Resources.Load<GameObject>("ExitPanel"));
            }

            MonoSingleton<ADManager, ADBase>.Instance.OpenAd("exit_game");
        }


    }

    void Update()
    {
        Exit();

        if (allowControl == true)
        {
            if (GameManager.instance.MainMenu.activeSelf == false)
            {
                transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);

                HandleInput();

            }
        }




        if (enemyMove == true)
        {
            EnemyAtract();
        }

        // The hole texture scrolls 0.5 units in v per second of game time.
        float offset = Time.time * 0.5f;
        rendererHole.material.SetTextureOffset("_MainTex", new Vector2(0, offset));

    }

    public void EnemyAtract()
    {
        foreach (GameObject go in listOfEnemies)
        {

            if (go.transform.position != transform.position)
            {
                // The pull runs 5 units per second faster than the player's forward speed.
                go.transform.position = Vector3.MoveTowards(go.transform.position, transform.position, (speed + 5) * Time.deltaTime);
            }

        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any trigger contact turns attraction on, but only enemies join the set, and the set
        // ignores repeated entries.
        enemyMove = true;

        if (other.tag == "Enemy")
        {
            listOfEnemies.Add(other.gameObject);
            other.gameObject.layer = 9;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy")
        {
            listOfEnemies.Remove(other.gameObject);
            // Attraction goes off once no enemy is left in the set.
            enemyMove = listOfEnemies.Count > 0;

            other.gameObject.layer = 10;
        }


    }

    private void HandleInput()
    {

        RaycastHit hit;
        Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }

        // The raycast only hits groundLayer within 100 units; when the pointer is off the ground,
        // input is ignored, except the release above.
        if (Physics.Raycast(ray, out hit, 100f, groundLayer))
        {
            if (Input.GetMouseButtonDown(0))
            {
                isDragging = true;
                // The offset from the hit point keeps the grab point fixed relative to the pointer
                // for the rest of the drag.
                playerOffset = transform.position - hit.point;
            }

            if (isDragging)
            {
                // Lerp clamps its factor to 1, so a sensitivity of 1500 puts the player straight
                // at the target each frame.
                transform.position = Vector3.Lerp(transform.position, hit.point + playerOffset, sensitivity);
            }

            // Worked example: a drag to z = 7 is cut back to 5.
            if (transform.position.z > 5)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 5);
            }
            if (transform.position.z < -5)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -5);
            }
        }

    }


    /// <summary>
    /// Empties the power bar and lets it drain again, through PowerHole.
    /// </summary>
    public void EndOfAnimation()
    {
        Powerbar.OffPowerHoleAnimation();
    }

}
