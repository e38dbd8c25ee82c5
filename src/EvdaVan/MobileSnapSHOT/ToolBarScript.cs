using System.Collections.Generic;
using UnityEngine;

namespace EvdaVan.MobileSnapSHOT
{
    public class ToolBarScript : MonoBehaviour
    {
        public List<ToolBarButton> Buttons = new List<ToolBarButton>();

        /// <summary>
        /// Null when no entry has that name.
        /// </summary>
        public ToolBarButton GetButtonByName(string name)
        {
            return Buttons.Find(button => button.name == name);
        }
    }
}
