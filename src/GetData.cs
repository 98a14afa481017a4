/*
 * Finds the ReadData object at start, turns each available screenshot into a sprite on the
 * matching thumbnail button and stores that entry's link, then opens the stored link when a
 * thumbnail is clicked. MoreGameData carries the parallel link and screenshot lists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class MoreGameData
{
    public List<string> link;
    public List<string> ScreenShot;
    /// <summary>
    /// Length counts links only, so it can differ from the screenshot count.
    /// </summary>
    public int Length { get { return link.Count; } }
}

public class GetData : MonoBehaviour {

    public ReadData readData;
    public List<Button> LevelThumbnails;
    public string[] playStoreLinks;

	// Use this for initialization
	void Start () {
        readData = FindObjectOfType<ReadData>();
        if (readData != null)
        {
            // Sized by link count; an entry stays null when Getdata returns null there.
            playStoreLinks = new string[readData.moreGamesData.link.Count];
            for (int i = 0; i < readData.moreGamesData.ScreenShot.Count; i++)
            {

                // add the image to the container
                if (readData.Getdata(i) != null)
                {
                    Debug.Log("get image data");
                    LevelThumbnails[i].GetComponent<Image>().overrideSprite = Sprite.Create(readData.Getdata(i), new Rect(0f, 0f, readData.Getdata(i).width, readData.Getdata(i).height), new Vector2(0f, 0f), 100);
                    if (readData.moreGamesData.link[i] != null)
                    {
                        playStoreLinks[i] = readData.moreGamesData.link[i];
                    }
                }
            }
           
        }
    }

    public void OnBtnClick(int index)
    {
        for (int i = 0; i < readData.moreGamesData.link.Count; i++)
            {
                 // Compares button references, so every entry equal to the clicked thumbnail opens
                 // its link.
                 if (LevelThumbnails[i] == LevelThumbnails[index])
            {
                Application.OpenURL(playStoreLinks[i]);
            }
        }
    }

}
