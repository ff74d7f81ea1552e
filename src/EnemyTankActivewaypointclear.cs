/*
 * Runs two enemy waves held in tankArray, with tankActive marking their state. Update watches wave
 * 0. Once none of its mesh colliders remain active, it activates wave 1, raises the level number
 * and pauses play through GameControllerScript.isPause behind a continue screen drawn by OnGUI.
 * OnGUI also shows a restart screen once wave 1 is cleared, setting the static LastWaveClear that
 * DroneMoveing reads to hide its drone button.
 */
using UnityEngine;

[System.Serializable]
public class EnemyTankActivewaypointclear : MonoBehaviour {
    public GameObject[] tankArray;
    public bool[] tankActive;

    [System.NonSerialized]
    public static bool isNextBox;
    [System.NonSerialized]
    public static bool LastWaveClear;
    public GUISkin guiSkin;
    Texture texBG,texNextLevel,Restart;
    int way =1;
    public bool isWayPlus =true;
    [System.NonSerialized]
    public static bool isPause;  
    public GameControllerScript SPlayerRotation;
    
 

   public void Start () {
        texBG = (Texture)Resources.Load ("blackFillout",typeof(Texture));
        texNextLevel = (Texture)Resources.Load ("resume",typeof(Texture));
        Restart = (Texture)Resources.Load ("restart 1",typeof(Texture));
    }
    public void OnGUI(){
        // mySkin refers to the same GUISkin object, so these sizes are written into guiSkin, and
        // indexes 2 to 8 must exist. The sizes use integer division: a 720-pixel-high screen gives
        // style 2 a size of 36 and style 4 a size of 28.
        GUISkin	mySkin = guiSkin;
        mySkin.customStyles[2].fontSize = Screen.height/20;
        mySkin.customStyles[3].fontSize = Screen.width / 25;
        mySkin.customStyles[4].fontSize = Screen.height / 25;
        mySkin.customStyles[5].fontSize = Screen.height / 40;
        mySkin.customStyles[6].fontSize = Screen.height / 30;
        mySkin.customStyles[7].fontSize = Screen.height / 27;
        mySkin.customStyles[8].fontSize = Screen.height / 35;
        GUI.color = Color.red;

        // GetComponentsInChildren skips inactive objects by default, so tanks hidden with
        // SetActive(false) count as gone; Update sets tankActive[1] to false when wave 1 starts.
        if(tankArray[1].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 
        && tankActive[1] == false)
            {
           LastWaveClear = true;
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texBG);
            GUI.Label(new Rect( Screen.width*0.35f , Screen.height*0.04f,
                              Screen.height*0.583f , Screen.height*0.096f) ,
                      "Congratulations" , mySkin.customStyles[3] );
            GUI.Label(new Rect( Screen.width*0.35f , Screen.height*0.2f,
                              Screen.height*0.583f , Screen.height*0.096f) ,
                      "All Levels Clear" , mySkin.customStyles[3] );
            GUI.Label(new Rect( Screen.width*0.35f , Screen.height*0.3f,
                              Screen.height*0.583f , Screen.height*0.096f) ,
                      "Press to Restart" , mySkin.customStyles[3] );
            if(GUI.Button(new Rect(Screen.width*0.46f,Screen.height*0.5f,
                              Screen.height*0.15f , Screen.height*0.196f) ,
                          Restart,mySkin.customStyles[3]))
            {
                // Scene 1 is game play.
                Application.LoadLevel(1);
            }
        }
        // Stays up until the button is pressed, which clears isNextBox and the pause that Update
        // set.
        if(isNextBox){
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texBG);
                        GUI.Label(new Rect( Screen.width*0.35f , Screen.height*0.02f,
                              Screen.height*0.583f , Screen.height*0.096f) ,
                      "Get ready for Level "+way, mySkin.customStyles[3] );
            GUI.Label(new Rect( Screen.width*0.35f , Screen.height*0.15f,
                              Screen.height*0.583f , Screen.height*0.096f) ,
                      "Press to Continue" , mySkin.customStyles[3] );		
            if(GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.4f,
                              Screen.height*0.18f , Screen.height*0.236f) ,
                          texNextLevel,mySkin.customStyles[3]))
            {
                isNextBox = false;
                isWayPlus = true;
                GameControllerScript.isPause = false;
            }
        }
    }


    public void Update () {
        // Returning early while paused keeps wave 0's check from running behind the continue
        // screen.
        if(GameControllerScript.isPause)
        {
            return ;
        }
        // tankActive[0] becomes true here, so this branch runs once; way goes from 1 to 2, which
        // gives "Get ready for Level 2".
        if(tankArray[0].GetComponentsInChildren(typeof(MeshCollider)).Length == 0 &&
        tankActive[0] == false)
        {
            tankArray[1].SetActive(true);
            tankActive[0] = true;			
            tankActive[1] = false;
            print(tankActive[1]);
            way ++;
            isNextBox = true;
            GameControllerScript.isPause = true;
        }
    }
}
