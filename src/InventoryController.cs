/*
 * Holds static part counters shared by every instance and checked against the drill recipe;
 * nothing here resets them.
 */
using UnityEngine;


public class InventoryController : MonoBehaviour {


	public static int wires;
	public static int batteries;
	public static int motors;
    public static int drillHead;
    public static int drillBody;
    public static int utensils;

	public static bool CheckInventory(){
		// Needs 3 wires, 3 batteries, 1 motor, 1 head, 1 body and 5 utensils; extra parts still
		// pass.
		if (wires >= 3 && batteries >= 3 && motors >= 1 && drillHead >= 1 && drillBody >= 1 && utensils >= 5) {
			return true;		
		}
		return false;
	}

	public static void showInv(){
		Debug.Log("Wires: "+wires);
		Debug.Log("Batteries: "+batteries);
		Debug.Log("Motors: "+motors);
		Debug.Log("Head: "+drillHead);
		Debug.Log("Body: "+drillBody);
		Debug.Log("Utensils: "+utensils);
		
	}
}
