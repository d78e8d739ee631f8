// The start: does the engine's part for one run. Starts scene 0 (which resumes the saved level),
// plays it to the win and goes on to the next level, printing the game's log and a few state lines.
using UnityEngine;
using UnityEngine.SceneManagement;

Level.Install();
SceneManager.LoadScene(0);
Level.Run(3);
Report("started");

GameManager game = GameManager.instance;
game.PlayButton();
Level.Run(30);
Report("playing");

// The pointer drags the hole 2 units across the ground.
Host.Pointer(new Vector3(540, 960, 0), true);
Level.Run(1);
Host.Pointer(new Vector3(540, 1152, 0), true);
Level.Run(10);
Host.Pointer(new Vector3(540, 1152, 0), false);
Level.Run(1);
Debug.Log("hole at " + game.Player.transform.position);

// An enemy falls through EnemyDown and fills the power bar.
GameObject.Find("EnemyDown").SendMessage("OnTriggerEnter", GameObject.Find("Enemy 1").GetComponent<Collider>());
Level.Run(1);
Debug.Log("power bar " + GameObject.Find("PowerBar").GetComponent<Stat>().MyCurrentValue);

// The ball rolls on until it reaches the Finish.
GameObject finish = GameObject.Find("Finish");
while (game.DefencePlayer.transform.position.x < finish.transform.position.x)
{
    Level.Run(1);
}
game.DefencePlayer.SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
Level.Run(1);
Report("reached the finish");

game.NextLevelButton();
Level.Run(2);
Report("next level");

static void Report(string moment)
{
    GameManager game = GameManager.instance;
    GameObject progress = GameObject.Find("ProgressBar");
    Debug.Log("[" + moment + "] scene " + SceneManager.GetActiveScene().name + ", level " + game.CurrentLv.text + " next " + game.NextLv.text
        + ", main menu " + game.MainMenu.activeSelf + ", gameplay " + game.GamePlayPanel.activeSelf + ", win " + game.WinPanel.activeSelf
        + ", lose " + game.LosePanel.activeSelf + ", progress " + (progress == null ? "-" : progress.GetComponent<Stat>().MyCurrentValue.ToString("0.00"))
        + ", saved " + PlayerPrefsManager.GetString("last", "lv1"));
}
