using UnityEngine;

/// <summary>
/// Base of the menus that NMenuManager stacks. Show and Hide turn the menu's object on and off, and
/// the back button pops the menu.
/// </summary>
public class IMenu : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void OnBackButtonPressed()
    {
        NMenuManager.Manager.PopMenu();
    }
}
