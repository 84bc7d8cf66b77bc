/*
 * Updates saved progress in PlayerPrefs when the completion screen starts.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour { 
    public LevelCompleteScript()
    {
       
    }
    // Start is called before the first frame update
    public void Start()
    {
        var level = PlayerPrefs.GetInt("LevelNo");
        var unlockLevel = PlayerPrefs.GetInt("UnlockLevels");
        // For example, level 3 with 3 unlocked raises UnlockLevels to 4, while level 10 skips this
        // branch and resets LevelNo to 0.
        if (unlockLevel == level&& level!=10)
        {
                PlayerPrefs.SetInt("UnlockLevels", unlockLevel + 1);
        }else if ( level > 9)
        {
                PlayerPrefs.SetInt("LevelNo", 0);
        }

        }

}
