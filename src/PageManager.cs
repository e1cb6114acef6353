/*
 * Shows one page of a paged menu at a time, tracking the index and enabling Next and Last only
 * where a neighbouring page exists; openPages resets to the first page and closePages hides all
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageManager : MonoBehaviour 
{
	public GameObject menu;
	public GameObject[] pages;
	public Button buttonNext;
	public Button buttonLast;

	int _currentIndex;
	
	
	public void goToNextPage()
	{
		// At the last page the index does not move; for example, with three pages index 2 stays 2
		// and Next is disabled.
		if(_currentIndex != pages.Length - 1)
		{
			pages[_currentIndex].SetActive(false);
			_currentIndex++;
			pages[_currentIndex].SetActive(true);		
		}
		
		if(_currentIndex == pages.Length - 1)
		{
			buttonNext.interactable = false;
		}
		
		buttonLast.interactable = true;
	}
	
	public void goToLastPage()
	{
		if(_currentIndex != 0)
		{
			pages[_currentIndex].SetActive(false);
			_currentIndex--;
			pages[_currentIndex].SetActive(true);	
		}
		
		if(_currentIndex == 0)
		{
			buttonLast.interactable = false;	
		}
		
		buttonNext.interactable = true;
	}
	
	public void openPages()
	{
		menu.SetActive(true);
		
		_currentIndex = 0;
		
		for(int i = 0; i < pages.Length; i++)
		{
			if(i == 0)
			{
				pages[i].SetActive(true);
			}
			else
			{
				pages[i].SetActive(false);
			}
		}
		
		buttonLast.interactable = false;
		buttonNext.interactable = true;
	}
	
	public void closePages()
	{
		menu.SetActive(false);
		
		_currentIndex = 0;
		for(int i = 0; i < pages.Length; i++)
		{
			pages[i].SetActive(false);
		}
	}
}
