/*
 * Declares a partial sheet of Cricketer rows with a fixed update timestamp and column labels, most
 * of which pair a type with a field name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace DataTypes {
	public partial class SheetCricketer : IEnumerable {
	public System.DateTime updated = new System.DateTime(2017, 05, 28, 10, 45, 26);
	public string[] labels = new string[] {"id","string Firstname","string Lastname","int index","eNum BatType","int BatOverall","eNum BowlHand","string bowlType","int BowlSpeed","int BowlOverall","int ShirtNo","eNum Nationality","int PreferredName","bool isKeeper","bool overrideLegendary"};	
	/// <summary>
	/// The row array's length is fixed at 667 when the sheet is built.
	/// </summary>
	private Cricketer [] _rows = new Cricketer [667];

	public SheetCricketer() {
	}

	}

}
