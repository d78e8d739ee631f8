/*
 * Tracks a power bar that defeated enemies fill and that drains by one point every startWaitTime
 * seconds. Once the bar nears full, it is filled and locked and the player's PowerHole animation
 * starts. OffPowerHoleAnimation then empties and unlocks it.
 */
using UnityEngine;

public class PowerHole : MonoBehaviour
{
    public GameObject ListOfEnemies;

    [SerializeField]
    private Stat ProwerBar;

    private float waitTime;
    public float startWaitTime;

    public Animator Player;

    public bool changeBar = true;

    void Awake()
    {
        Transform[] enemies =  ListOfEnemies.GetComponentsInChildren<Transform>();

        // GetComponentsInChildren also returns the parent's own Transform, and the halving is
        // integer division: a parent with 9 children gives 10 transforms and a maximum of 5.
        ProwerBar.Initialize(0, enemies.Length/2);
        waitTime = startWaitTime;

        print(ProwerBar.MyMaxValue);
    }

    // Update is called once per frame
    void Update()
    {
        if (ProwerBar.MyCurrentValue > 0 && waitTime <= 0)
        {
            if (changeBar == true)
            {
                ProwerBar.MyCurrentValue -= 1;
            }
            
            waitTime = startWaitTime;
        }
        waitTime -= Time.deltaTime;


        // With a maximum of 5, the trigger fires at 3.
        if (ProwerBar.MyCurrentValue >= ProwerBar.MyMaxValue-2 && changeBar==true)
        {
            PowerHoleAnimation();
        }
    }

    public void AddValuePawerBar()
    {
        ProwerBar.MyCurrentValue += 1;
    }
    public void PowerHoleAnimation()
    {
        ProwerBar.MyCurrentValue = ProwerBar.MyMaxValue;
        changeBar = false;
        Player.SetTrigger("PowerHole");
    }
    public void OffPowerHoleAnimation()
    {
        changeBar = true;
        ProwerBar.MyCurrentValue = 0;
    }
}
