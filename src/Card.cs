using UnityEngine;
/// <summary>
/// Types of cards
/// </summary>
public class Card  {

	// Unique ID of the card
		public int id;

		/// <summary>
		/// Values number 0 to 3 in order, so reordering renumbers them.
		/// </summary>
		public enum CardType
		{
			Cricketer,
			Equipment,
			Gold,
			Cash
		}
	// Type of the card
		public CardType type;

}
