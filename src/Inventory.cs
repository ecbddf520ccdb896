using UnityEngine;

/// <summary>
/// The player's vitals and inventory slots. Gathered resources are stacked here, and a slot whose
/// stack is used up or whose tool is worn out is emptied.
/// </summary>
public class Inventory : MonoBehaviour {
	
	public float Heath = 100;
	public float Radiation;
	public float Oxygen;
	public float Hunger;
	public float Temperature;
	public Item[] Items;
	// Form[0] holds the tools and Form[1] the buildings; Loading takes the slot icons from them.
	public Craftform[] Form;
	public Texture IronImg;
	public Texture CoalImg;
	public Texture StoneImg;
	public Texture WoodImg;
	public Texture MeatImg;
	public bool loading;
	public string Menu = "Game";
	public string menu = "game";
	public bool death;
	public float deatht;
	// 1-based: slot InvNum is Items[InvNum - 1].
	public int InvNum = 1;
	public RigidController RC;
	public Item curItem2;
	
	private Item hand;
	
	/// <summary>
	/// The item in hand. Set to null the hand is empty, and it reads as an item whose Active is "".
	/// </summary>
	public Item curItem {
		get {
			return hand ?? Empty();
		}
		set {
			hand = value;
		}
	}
	
	// An empty slot, or an empty hand: nothing in it, and Active "".
	static Item Empty(){
		Item empty = new Item();
		empty.Active = "";
		return empty;
	}
	
	public void AddStone(int n){
		Add("Stone", StoneImg, n);
	}
	
	public void AddWood(int n){
		Add("Wood", WoodImg, n);
	}
	
	public void AddCoal(int n){
		Add("Coal", CoalImg, n);
	}
	
	public void AddIron(int n){
		Add("Iron", IronImg, n);
	}
	
	// Adds to the stack of that name, else fills the first empty slot; a full inventory takes nothing.
	void Add(string name, Texture img, int n){
		if(n <= 0){
			return;
		}
		foreach(Item slot in Items){
			if(slot.Active == name){
				slot.howmany += n;
				return;
			}
		}
		foreach(Item slot in Items){
			if(!slot.have){
				slot.Active = name;
				slot.Name = name;
				slot.Text = img;
				slot.have = true;
				slot.canhowmany = true;
				slot.howmany = n;
				return;
			}
		}
	}
	
	void Update () {
		
		if(loading){
			return;
		}
		if(Heath <= 0){
			death = true;
		}
		for(int i = 0; i < Items.Length; i++){
			Item slot = Items[i];
			if(slot.canhowmany && slot.howmany <= 0 || slot.canGetDamage && slot.Damage <= 0){
				if(hand == slot){
					hand = null;
				}
				Items[i] = Empty();
			}
		}
		
	}
	
	// Players hit players, and traps hit players, through this RPC.
	[RPC]
	void DamagE(float dmg){
		
		Heath -= dmg;
		
	}
	
}
