// Stand-in for ScrollSnapRect, a community UI script: a horizontal scroll view that snaps to pages.
// The pages are the children of its content; a swipe (NextScreen / PreviousScreen) moves the
// content by one page width and raises onPageChange with the new page number.
using System;
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public static event Action<int> onPageChange;

    public Transform content;
    public float pageWidth = 1080f;
    int currentPage;

    // The page is read back from where the content stands, so a restored position keeps its page.
    void Start()
    {
        currentPage = Mathf.RoundToInt(-content.localPosition.x / pageWidth);
    }

    public void NextScreen() { LerpToPage(currentPage + 1); }

    public void PreviousScreen() { LerpToPage(currentPage - 1); }

    void LerpToPage(int page)
    {
        page = Math.Max(0, Math.Min(page, content.children.Count - 1));
        if (page == currentPage) return;
        currentPage = page;
        content.localPosition = new Vector3(-page * pageWidth, content.localPosition.y, content.localPosition.z);
        onPageChange?.Invoke(page);
    }
}
