using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open menus as a stack and sends the Android back key (Escape) to the menu on top. The
/// not-enough-gems menu is shown over the stack by its own Show(cost), so it takes the key first.
/// </summary>
public class NMenuManager : MonoBehaviour
{
    public static NMenuManager Manager;

    public IMenu DeathMenu;
    public MenuNotEnoughGems NotEnoughGemsMenu;

    private Stack<IMenu> m_Menus = new Stack<IMenu>();

    void Awake()
    {
        Manager = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (NotEnoughGemsMenu.gameObject.activeSelf)
            {
                NotEnoughGemsMenu.OnBackButtonPressed();
            }
            else if (m_Menus.Count > 0)
            {
                m_Menus.Peek().OnBackButtonPressed();
            }
        }
    }

    public void PushMenu(IMenu menu)
    {
        m_Menus.Push(menu);
        menu.Show();
    }

    public void PopMenu()
    {
        if (m_Menus.Count > 0)
        {
            m_Menus.Pop().Hide();
        }
    }

    public void OnDeathMenuShow()
    {
        PushMenu(DeathMenu);
    }

    public void HideNotEnoughGemsMenu()
    {
        NotEnoughGemsMenu.Hide();
    }
}
