using UnityEngine;

/// <summary>
/// Steps through the menus of its list: the current one is hidden and the next one shown.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager> {

	// Set while a level is loading; EventHandler clears it once the level shows.
	public static bool loadingCalled;

	public GameObject[] menus;
	public int currentMenu;

	public void SwitchNextMenu() {
		if (menus == null || currentMenu + 1 >= menus.Length) {
			return;
		}
		menus[currentMenu].SetActive(false);
		currentMenu++;
		menus[currentMenu].SetActive(true);
	}
}
