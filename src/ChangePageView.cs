/*
 * A page control with first, previous, next and last buttons over zero-based page numbers. The
 * buttons do not change `currentPage`; they only report the target page through `onChange`, and
 * the owner sets `currentPage` and `maxPage`. Each of those setters schedules `refreshView` 0.015
 * seconds later. Each click also disables all four buttons with a DisableButton whose `time` is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class ChangePageView : MonoBehaviour {

    /// <summary>
    /// Receives the zero-based page the user asked for.
    /// </summary>
    public Action<int> onChange;

    private int _currentPage;
    private int _maxPage;

    public ChangePageView()
    {
    }

    void Start()
    {
        transform.Find("firstBtn").GetComponent<Button>().onClick.AddListener(onFirst);
        transform.Find("preBtn").GetComponent<Button>().onClick.AddListener(onPre);
        transform.Find("lastBtn").GetComponent<Button>().onClick.AddListener(onLast);
        transform.Find("nextBtn").GetComponent<Button>().onClick.AddListener(onNext);
        refreshView();
    }

    private void disableButtons()
    {
        // Adds a new DisableButton component to each button on every click.
        transform.Find("firstBtn").gameObject.AddComponent<DisableButton>().time = 1;
        transform.Find("preBtn").gameObject.AddComponent<DisableButton>().time = 1;
        transform.Find("lastBtn").gameObject.AddComponent<DisableButton>().time = 1;
        transform.Find("nextBtn").gameObject.AddComponent<DisableButton>().time = 1;
    }

    private void onFirst()
    {
        onChanged(0);
        disableButtons();
    }

    private void onPre()
    {
        // Clamped so previous on page 0 asks for page 0 again.
        int pageDex = currentPage - 1;
        if (pageDex < 0)
        {
            pageDex = 0;
        }
        onChanged(pageDex);
        disableButtons();
    }

    private void onNext()
    {
        int pageDex = currentPage + 1;
        // Clamped to the last page, e.g. next on page 2 of 3 stays on page 2.
        if (pageDex >= maxPage)
        {
            pageDex = maxPage - 1;
        }
        onChanged(pageDex);
        disableButtons();
    }

    private void onLast()
    {
        onChanged(maxPage - 1);
        disableButtons();
    }

    private void onChanged(int page)
    {
        if (onChange != null)
        {
            onChange(page);
        }
    }

    public int currentPage
    {
        get { return _currentPage; }
        set { 
            _currentPage = value;
            // Cancelling before invoking means that setting both properties in a row redraws only
            // once.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    public int maxPage
    {
        get { return _maxPage; }
        set { 
            _maxPage = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    private void refreshView()
    {
        // Shown one-based, e.g. page index 0 of 3 reads "1/3"; no pages at all reads "0/0".
        transform.Find("pageTxt/Text").GetComponent<Text>().text = (_currentPage + 1) + "/" + maxPage;

        if(maxPage == 0)
        {
            transform.Find("pageTxt/Text").GetComponent<Text>().text = "0/0";
        }
        // First and previous are hidden on the first page, next and last on the last page, and all
        // four when there are no pages.
        transform.Find("firstBtn").gameObject.SetActive(maxPage > 0 && _currentPage > 0);
        transform.Find("preBtn").gameObject.SetActive(maxPage > 0 && _currentPage > 0);

        transform.Find("lastBtn").gameObject.SetActive(maxPage > 0 && _currentPage < maxPage - 1);
        transform.Find("nextBtn").gameObject.SetActive(maxPage > 0 && _currentPage < maxPage - 1);
    }
}
