using UnityEngine;

public class LevelPlayScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnLevelPlay()
    {
        // A mission starts only with enough fuel, and uses it through the top bar.
        if (!FuelManager.HasEnoughFuelToPlay())
            return;
        TopBarScript.Instance.ReduceEnergyInTopBar();
        Constant.CURRENT_LVL = UGUI_Constants.Selected_Level;

        // Selected_Level is one-based while scene names are zero-based, so level 1 loads "Level0".
        UGUI_SwitchScreenScript.Target = "Level" + ((UGUI_Constants.Selected_Level - 1).ToString());

        // Goes through the loading scene, which reads Target to pick the scene to open next.
        Application.LoadLevel("LoadingScene");
    }
}
