using UnityEngine;

namespace AS
{
    /// <summary>
    /// Loading screen with no behaviour beyond the base menu group.
    /// </summary>
    public class Menu_Loading : MenuGroup
    {
        public override void Open(params object[] parameters)
        {
            base.Open(parameters);
            // The back key does nothing: the popup closes when the loading ends.
            SetBackButtonFunction(() => { });
        }
    }
}
