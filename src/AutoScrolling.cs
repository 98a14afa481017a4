using UnityEngine;
using UnityEngine.UI;

public class AutoScrolling : MonoBehaviour {
    private float targetValue;
    private bool ButtonClicked;
    private float ScrollSteps;
    public Scrollbar ScrollBar;
    private int index = 1;
    private int count;

    public bool IsAutoScroll;
    public float scrollsteps;
    public float slideDelay;

    public ReadData readList;

    void Awake()
    {
        readList = FindObjectOfType<ReadData>();
        // A ReadData object must exist when this component wakes, or reading its length throws.
        count = readList.moreGamesData.Length;
    }
    // Use this for initialization
    void OnEnable()
    {
        // With count games there are count - 1 gaps between them. Five games give 4 gaps and a
        // step of 0.25 plus scrollsteps. A single game gives no gap and an infinite step.
        ScrollSteps = 1f / (count - 1) + scrollsteps;
        if (IsAutoScroll)
        {
            Invoke("AutoNext", slideDelay);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ButtonClicked)
        {
            // Eases the scrollbar 10% of the remaining gap toward targetValue each frame.
            ScrollBar.GetComponent<Scrollbar>().value = Mathf.Lerp(ScrollBar.GetComponent<Scrollbar>().value, targetValue, 0.1f);
        }
    }

    public void AutoNext()
    {
       
        // index walks up from 1 to count, and then AutoBack walks it back down to 1, so the panel
        // scrolls back and forth.
        if (index < count)
        {
            NextButton();
            Invoke("AutoNext", slideDelay);
            index += 1;

        }
        else
        {
            CancelInvoke("AutoNext");
            Invoke("AutoBack", slideDelay);

        }

    }
    public void AutoBack()
    {
        if (index > 1)
        {
            PreviousButton();
            Invoke("AutoBack", slideDelay);
            index -= 1;

        }
        else
        {
            CancelInvoke("AutoBack");
            Invoke("AutoNext", slideDelay);

        }

    }
    public void NextButton()
    {
        targetValue = Mathf.Clamp(targetValue + ScrollSteps, 0, 1);
        ButtonClicked = true;
    }

    public void PreviousButton()
    {
        targetValue = Mathf.Clamp(targetValue - ScrollSteps, 0, 1);
        ButtonClicked = true;
    }

    public void ContentDrag()
    {
        ButtonClicked = false;
        // After a drag, the target follows the dragged position, so the next step starts from
        // there.
        targetValue = Mathf.Clamp(ScrollBar.GetComponent<Scrollbar>().value, 0, 1);
    }
}
