using System;
using System.Collections.Generic;
using UnityEngine;

namespace AS
{
    /// <summary>
    /// Opens and closes the menus: the MenuGroup components of this object's direct children. Opened
    /// menus form a stack, each kept with the parameters it was opened with. Opening a menu closes the
    /// one it covers; closing the top one can bring back the one below (Focus: it keeps what its Open
    /// set up, as Menu_Reward's granted cards). A popup is a menu opened over another, so the menu
    /// below it stays on the stack.
    /// </summary>
    public class MenuSystem : MonoBehaviour
    {
        public MenuTopBar topBar;

        List<MenuGroup> menus = new List<MenuGroup>();
        List<KeyValuePair<MenuGroup, object[]>> opened = new List<KeyValuePair<MenuGroup, object[]>>();

        /// <summary>
        /// The top of the stack; null when no menu is open.
        /// </summary>
        public MenuGroup currentMenu
        {
            get { return opened.Count > 0 ? opened[opened.Count - 1].Key : null; }
        }

        /// <summary>
        /// Finds the menus and hides them until they are opened.
        /// </summary>
        public void Setup()
        {
            menus.Clear();
            opened.Clear();
            foreach (Transform child in transform)
            {
                MenuGroup menu = child.GetComponent<MenuGroup>();
                if (menu != null)
                {
                    menus.Add(menu);
                    menu.Setup(true);
                }
            }
        }

        /// <summary>
        /// Opens the menu of that type over the current one, which is closed. A menu already on the
        /// stack is gone back to: the menus above it close, and it opens with the new parameters.
        /// </summary>
        public void GoToMenu(Type menuType, params object[] parameters)
        {
            MenuGroup menu = menus.Find(m => m.GetType() == menuType);
            int at = opened.FindIndex(e => e.Key == menu);
            if (at >= 0)
            {
                while (opened.Count > at)
                {
                    CloseCurrentMenu();
                }
            }
            else
            {
                Leave(currentMenu);
            }

            opened.Add(new KeyValuePair<MenuGroup, object[]>(menu, parameters));
            Show(menu, parameters);
        }

        /// <summary>
        /// Back: closes the current menu and brings back the one below; the last menu stays.
        /// </summary>
        public void GoToPreviousMenu()
        {
            if (opened.Count > 1)
            {
                ClosePopupMenu(true, true, true);
            }
        }

        /// <summary>
        /// Closes the current menu. hideAllPanels then hides every menu still showing; autoContinue
        /// focuses the menu below again. There is no sound in this build for doPopSound.
        /// </summary>
        public void ClosePopupMenu(bool doPopSound, bool autoContinue, bool hideAllPanels)
        {
            CloseCurrentMenu();

            if (hideAllPanels)
            {
                foreach (MenuGroup m in menus)
                {
                    m.gameObject.SetActive(false);
                }
            }

            if (autoContinue && currentMenu != null)
            {
                currentMenu.Focus();
            }
        }

        /// <summary>
        /// Closes the current menu and takes it off the stack; the one below is not brought back.
        /// </summary>
        public void CloseCurrentMenu()
        {
            MenuGroup menu = currentMenu;
            opened.RemoveAt(opened.Count - 1);
            Leave(menu);
        }

        /// <summary>
        /// Closes the current menu and opens it again with its parameters, to show changed data.
        /// </summary>
        public void ReloadScreen()
        {
            MenuGroup menu = currentMenu;
            Leave(menu);
            Show(menu, opened[opened.Count - 1].Value);
        }

        /// <summary>
        /// Closes a menu that is still showing (hideAllPanels may have hidden it already).
        /// </summary>
        static void Leave(MenuGroup menu)
        {
            if (menu != null && menu.gameObject.activeSelf)
            {
                menu.Close();
            }
        }

        /// <summary>
        /// Open, then Focus unless opening put another menu on top (a loading popup).
        /// </summary>
        void Show(MenuGroup menu, object[] parameters)
        {
            menu.Open(parameters);
            if (currentMenu == menu)
            {
                menu.Focus();
            }
        }
    }
}
