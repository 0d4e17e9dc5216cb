using UnityEngine;

namespace AS {
	public class MenuItemGroup : MenuGroup {

		public MenuItemGroup() {}
		// Use this for initialization
		void Start () {
			// Item groups use a small travel distance of 0.01.
			distanceOfTravel = 0.01f;
		}


	}	
}
