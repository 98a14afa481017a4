using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The more-games slider: where ReadData puts a main and a side thumbnail for each game.
/// </summary>
public class SliderMenu : MonoBehaviour
{
	public List<GameObject> LevelThumbnails;
	public List<GameObject> sideLevelThumbnails;
	public Button mainThumbnailPrefab;
	public Button sideThumbnailPrefab;
	public RectTransform ScrollContent;
	public RectTransform VerticalScrollContent;
}
