/*
 * Drives a player's held-tool actions every frame: gathering from nearby sources, swinging a tool
 * or kicking at whatever the camera ray hits, and placing buildable items through a green or red
 * ghost preview. Update reads the current Item from the Inventory and derives a mode string that
 * picks the action button's texture. It then runs either the mouse path or the on-screen button
 * path, depending on RC.mobile, and finally shows the matching held model. Single-player and
 * networked sessions run parallel code; the networked half routes resource changes, damage,
 * animations and spawns through legacy NetworkView RPCs, and clients ask the server to create
 * placed objects through Spawn. Attack and Delete serve both halves, and the hit field and the
 * Timer cooldown are shared across the whole frame.
 */
using UnityEngine;

public class WeaponSystem : MonoBehaviour {
	/// <summary>
	/// Effect prefabs spawned at a hit point, rotated so their up axis follows the surface normal:
	/// BloodP on monsters and players, StoneP on stone, WoodP on trees.
	/// </summary>
	public GameObject BloodP;
	public GameObject StoneP;
	public GameObject WoodP;

	/// <summary>
	/// Assigned in Start only when a GameObject tagged MP exists; in networked sessions its menu
	/// string decides whether the action button's GameObject is shown.
	/// </summary>
	public NetworkManager MP;

	/// <summary>
	/// Each buildable has four objects: the prefab that gets spawned, a helper whose position and
	/// rotation become the spawned pose, a preview ghost shown when the aim point is within 10
	/// units, and a red ghost shown when it is farther. Start hides both ghosts, and each placement
	/// hides them again.
	/// </summary>
	public GameObject BArrowSpawn, BArrowTransform, BArrow, BArrowRed;
	public GameObject BasicFireSpawn, BasicFireTransform, BasicFire, BasicFireRed;
	public GameObject WallSpawn, WallTransform, Wall, WallRed;
	public GameObject Wall2Spawn, Wall2Transform, Wall2, Wall2Red;
	public GameObject TrapSpawn, TrapTransform, Trap, TrapRed;
	public GameObject BenchSpawn, BenchTransform, Bench, BenchRed;
	public GameObject TableSpawn, TableTransform, Table, TableRed;
	public GameObject StoolSpawn, StoolTransform, Stool, StoolRed;
	/// <summary>
	/// Same four roles as the other buildables, listed in a different order: ghost, red ghost,
	/// spawned prefab, pose helper.
	/// </summary>
	public GameObject StoneWall, StoneWallRed, StoneWallSpawn, StoneWallTransform;
	public GameObject ShackSpawn, ShackTransform, Shack, ShackRed;
	public GameObject RoofSpawn, RoofTransform, Roof, RoofRed;
	/// <summary>
	/// Cooldown deadline in level time. Attack sets it 1.16 seconds ahead, and every attack branch
	/// requires it to have passed. Its starting value of 0 lets the first swing through at once.
	/// </summary>
	public float Timer;

	/// <summary>
	/// Shared by every raycast in this class. The placement click tests read hit.point after the
	/// preview raycast of the same branch, and Attack overwrites it, so these reads depend on the
	/// order in which Update runs them.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Last GameObject struck by an Attack raycast; nothing here reads it back.
	/// </summary>
	public GameObject oobject;
	public PlayerAnimation Anim;
	public RigidController RC;
	public GameObject Player;
	/// <summary>
	/// Supplies the current item, the 1-based slot number InvNum (used as InvNum - 1), the resource
	/// adders and the Menu string that enables the button.
	/// </summary>
	public Inventory inv;
	/// <summary>
	/// Reloaded from inv.curItem near the end of each Update, so the action code earlier in the
	/// frame works on the previous frame's item. Active names the tool or buildable, loock enables
	/// placement, and HPDamage is the swing damage.
	/// </summary>
	public Item item;

	/// <summary>
	/// Held models toggled from the active item name after each frame's actions, and by SetItem on
	/// every peer in networked play.
	/// </summary>
	public GameObject StoneAxe,IronAxe,StonePick,IronPick,StoneHammer,IronHammer,Torch;

	/// <summary>
	/// True while a touch-mode player holds a buildable ready to place; it switches the button face
	/// to InstallT. The mode block clears it every frame and the touch placement branches set it
	/// again, so it reaches the next frame's texture choice only while placement stays active.
	/// </summary>
	bool ItemGet;
	/// <summary>
	/// Mode string: GetItem, Pickaxe, Axe, Hummer, Torch or empty. It picks the button texture,
	/// gates gathering, and on touch screens must be empty for a kick. It starts null, so on the
	/// first frame no texture branch matches and the button keeps its textures.
	/// </summary>
	string doing;

	/// <summary>
	/// On-screen action button. Its Down state triggers gathering and touch placement, its Press
	/// state triggers touch attacks.
	/// </summary>
	public EasyButton AttackEB;
	/// <summary>
	/// Button faces, one per mode; InstallT is used whenever ItemGet is set, regardless of mode.
	/// </summary>
	public Texture2D HummerT,UseT,LegT,AxeT,PickAxeT,InstallT,GetT,TorchT;

	bool intrigger;
	/// <summary>
	/// True while inside a CanGet trigger; cleared on leaving it or once time has passed.
	/// </summary>
	bool getitem;
	/// <summary>
	/// GetItem component of the gathering source most recently touched; leaving the trigger does
	/// not clear it.
	/// </summary>
	GetItem GI;
	/// <summary>
	/// Expiry for getitem, set five seconds past the latest OnTriggerStay.
	/// </summary>
	float time;

	/// <summary>
	/// Set once in Start when the MP object exists; it picks which half of Update runs.
	/// </summary>
	bool mp = false;

	/// <summary>
	/// Detects a networked session, turns off input on copies owned by other peers, sets up the two
	/// attack clips, and hides every ghost and the torch.
	/// </summary>
	void Start(){
		if(GameObject.FindGameObjectWithTag("MP") != null){
			mp = true;
			MP = GameObject.FindGameObjectWithTag("MP").GetComponent<NetworkManager>();
			// On a copy owned by another peer, the button is hidden and this component is
			// disabled, so Update, which reads local input, does not run there. The rest of Start
			// still runs on that copy.
			if(!networkView.isMine){
				AttackEB.gameObject.SetActive(false);
				this.enabled = false;
			}
		}
		// WrapMode.Once makes each attack clip play a single time instead of looping.
		Player.animation["AxeAttack"].wrapMode = WrapMode.Once;
		Player.animation["LegAttack"].wrapMode = WrapMode.Once;

		// Layer 1 sits above the default layer 0, so a CrossFade into these clips takes priority
		// over whatever base-layer animation is playing.
		Player.animation["AxeAttack"].layer = 1;
		Player.animation["LegAttack"].layer = 1;

		Player.animation.Stop();

		// Every ghost starts hidden. A placement branch in Update shows one only after its
		// buildable is selected with loock set.
		BasicFire.SetActive(false);		BasicFireRed.SetActive(false);
		Wall.SetActive(false);			WallRed.SetActive(false);
		Wall2.SetActive(false);			Wall2Red.SetActive(false);
		Trap.SetActive(false);			TrapRed.SetActive(false);
		Bench.SetActive(false);			BenchRed.SetActive(false);
		Table.SetActive(false);			TableRed.SetActive(false);
		Stool.SetActive(false);			StoolRed.SetActive(false);
		Torch.SetActive(false);			StoneWall.SetActive(false);
		StoneWallRed.SetActive(false);  Roof.SetActive(false);
		RoofRed.SetActive(false);		Shack.SetActive(false);
		ShackRed.SetActive(false);		BArrow.SetActive(false);
		BArrowRed.SetActive(false);
	}

	/// <summary>
	/// Runs either the single-player half or the networked half. Both follow the same order: expire
	/// gathering, gather, set the button's state and face, derive the mode, run desktop placement,
	/// run attacks or touch placement, then update held models.
	/// </summary>
	void Update(){
		if(!mp){
		// getitem lapses when level time passes the expiry. Example: the last trigger contact at
		// 20 s sets time to 25 s, so from 25 s on getitem is false even without OnTriggerExit.
		if(time < Time.timeSinceLevelLoad){
			getitem = false;
		}

		// Gathering needs a known source, no active placement, GetItem mode from the previous
		// frame and the button in Down. Unity's integer Random.Range excludes its upper bound, so
		// Random.Range(1,2) always yields 1: one stone or wood per press, also taken from the
		// source's howmanyhave.
		if(GI != null && !ItemGet && doing == "GetItem" && AttackEB.buttonState == EasyButton.ButtonState.Down){
			int rnd = Random.Range(1,2);
			if(GI.ItemName == "Stone"){
				inv.AddStone(rnd);
				GI.howmanyhave -= rnd;}
			if(GI.ItemName == "Wood"){
				inv.AddWood(rnd);
				GI.howmanyhave -= rnd;}
		}

		// The button takes input only while the inventory's Menu is Game.
		if(inv.Menu != "Game"){
			AttackEB.enabled = false;
		}else{
			AttackEB.enabled = true;
		}

		// The face is chosen from doing and ItemGet as the previous frame left them, because both
		// are updated below; a mode change shows on the button one frame later. ItemGet outranks
		// every mode because each mode test also requires it to be false.
		if(!ItemGet && doing == "Pickaxe"){
			AttackEB.NormalTexture = PickAxeT;
			AttackEB.ActiveTexture = PickAxeT;
		}else if(!ItemGet && doing == "Hummer"){
			AttackEB.NormalTexture = HummerT;
			AttackEB.ActiveTexture = HummerT;
		}else if(!ItemGet && doing == "Axe"){
			AttackEB.NormalTexture = AxeT;
			AttackEB.ActiveTexture = AxeT;
		}else if(!ItemGet && doing == "GetItem"){
			AttackEB.NormalTexture = GetT;
			AttackEB.ActiveTexture = GetT;
		}else if(!ItemGet && doing == "Torch"){
			AttackEB.NormalTexture = TorchT;
			AttackEB.ActiveTexture = TorchT;
		}else if(!ItemGet && doing == ""){
			AttackEB.NormalTexture = LegT;
			AttackEB.ActiveTexture = LegT;
		}else if(ItemGet){
			AttackEB.NormalTexture = InstallT;
			AttackEB.ActiveTexture = InstallT;
		}

		// Standing in a gathering trigger wins over any held item. Stone and iron picks share
		// Pickaxe, both axes share Axe, and both hummers share Hummer; BasicFire and any other
		// name, empty included, fall back to the empty mode. Every case clears ItemGet, and the
		// touch placement branches may set it again later in this frame.
		if(getitem){
			doing = "GetItem";
			ItemGet = false;
		}
		else if(!getitem && item.Active == "StonePick"){
			doing = "Pickaxe";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronPick"){
			doing = "Pickaxe";
			ItemGet = false;
		}else if(!getitem && item.Active == "StoneAxe"){
			doing = "Axe";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronAxe"){
			doing = "Axe";
			ItemGet = false;
		}else if(!getitem && item.Active == "StoneHummer"){
			doing = "Hummer";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronHummer"){
			doing = "Hummer";
			ItemGet = false;
		}else if(!getitem && item.Active == "Torch"){
			doing = "Torch";
			ItemGet = false;
		}else if(!getitem && item.Active == "BasicFire"){
			doing = "";
			ItemGet = false;
		}else if(!getitem){
			doing = "";
			ItemGet = false;
		}

		// Draws a one-unit green line along the camera's forward axis in the Scene view; it has no
		// effect on play.
		Debug.DrawRay(Camera.main.transform.position,Camera.main.transform.forward,Color.green);
		// Desktop placement: at most one buildable branch runs, chosen by item.Active, and only
		// when the item's loock flag is set and the controller is not in touch mode. The branches
		// below repeat these steps with their own four objects.
		if(item.Active == "BasicFire" && item.loock && !RC.mobile){
			// Casts up to 200 units from the main camera. The ghost pair is picked by the distance
			// from this object, not the camera, to the hit: over 10 units shows the red ghost,
			// otherwise the normal one. Both ghosts move to the hit either way, so only one of
			// them is visible.
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					BasicFire.SetActive(false);
					BasicFireRed.SetActive(true);
				}else{
					BasicFire.SetActive(true);
					BasicFireRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				// Turns the ghost's up axis onto the surface normal. On flat ground with normal
				// (0,1,0) it stays upright; on a wall facing +x its up axis points along +x.
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				BasicFire.transform.position = pos;
				BasicFire.transform.rotation = rot;
				BasicFireRed.transform.position = pos;
				BasicFireRed.transform.rotation = rot;
			}
			// The right mouse button places. This test is strictly under 10 units, while the
			// preview turns green at 10 or under, so a hit exactly 10 units away looks valid but
			// does nothing. The spawned object takes the pose helper's transform, then both ghosts
			// hide and Delete consumes one of the item.
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(BasicFireSpawn,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation);
				BasicFire.SetActive(false);
				BasicFireRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Wall" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Wall.SetActive(false);
					WallRed.SetActive(true);
				}else{
					Wall.SetActive(true);
					WallRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Wall.transform.position = pos;
				Wall.transform.rotation = rot;
				WallRed.transform.position = pos;
				WallRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(WallSpawn,WallTransform.transform.position,WallTransform.transform.rotation);
				Wall.SetActive(false);
				WallRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "BArrow" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					BArrow.SetActive(false);
					BArrowRed.SetActive(true);
				}else{
					BArrow.SetActive(true);
					BArrowRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				BArrow.transform.position = pos;
				BArrow.transform.rotation = rot;
				BArrowRed.transform.position = pos;
				BArrowRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(BArrowSpawn,BArrowTransform.transform.position,BArrowTransform.transform.rotation);
				BArrow.SetActive(false);
				BArrowRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Wall2" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Wall2.SetActive(false);
					Wall2Red.SetActive(true);
				}else{
					Wall2.SetActive(true);
					Wall2Red.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Wall2.transform.position = pos;
				Wall2.transform.rotation = rot;
				Wall2Red.transform.position = pos;
				Wall2Red.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(Wall2Spawn,Wall2Transform.transform.position,Wall2Transform.transform.rotation);
				Wall2.SetActive(false);
				Wall2Red.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Roof" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Roof.SetActive(false);
					RoofRed.SetActive(true);
				}else{
					Roof.SetActive(true);
					RoofRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Roof.transform.position = pos;
				Roof.transform.rotation = rot;
				RoofRed.transform.position = pos;
				RoofRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(RoofSpawn,RoofTransform.transform.position,RoofTransform.transform.rotation);
				Roof.SetActive(false);
				RoofRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Shack" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Shack.SetActive(false);
					ShackRed.SetActive(true);
				}else{
					Shack.SetActive(true);
					ShackRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Shack.transform.position = pos;
				Shack.transform.rotation = rot;
				ShackRed.transform.position = pos;
				ShackRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(ShackSpawn,ShackTransform.transform.position,ShackTransform.transform.rotation);
				Shack.SetActive(false);
				ShackRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "StoneWall" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					StoneWall.SetActive(false);
					StoneWallRed.SetActive(true);
				}else{
					StoneWall.SetActive(true);
					StoneWallRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				StoneWall.transform.position = pos;
				StoneWall.transform.rotation = rot;
				StoneWallRed.transform.position = pos;
				StoneWallRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(StoneWallSpawn,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation);
				StoneWall.SetActive(false);
				StoneWallRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Trap" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Trap.SetActive(false);
					TrapRed.SetActive(true);
				}else{
					Trap.SetActive(true);
					TrapRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Trap.transform.position = pos;
				Trap.transform.rotation = rot;
				TrapRed.transform.position = pos;
				TrapRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(TrapSpawn,TrapTransform.transform.position,TrapTransform.transform.rotation);
				Trap.SetActive(false);
				TrapRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Bench" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Bench.SetActive(false);
					BenchRed.SetActive(true);
				}else{
					Bench.SetActive(true);
					BenchRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Bench.transform.position = pos;
				Bench.transform.rotation = rot;
				BenchRed.transform.position = pos;
				BenchRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(BenchSpawn,BenchTransform.transform.position,BenchTransform.transform.rotation);
				Bench.SetActive(false);
				BenchRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Stool" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Stool.SetActive(false);
					StoolRed.SetActive(true);
				}else{
					Stool.SetActive(true);
					StoolRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Stool.transform.position = pos;
				Stool.transform.rotation = rot;
				StoolRed.transform.position = pos;
				StoolRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(StoolSpawn,StoolTransform.transform.position,StoolTransform.transform.rotation);
				Stool.SetActive(false);
				StoolRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Table" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Table.SetActive(false);
					TableRed.SetActive(true);
				}else{
					Table.SetActive(true);
					TableRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Table.transform.position = pos;
				Table.transform.rotation = rot;
				TableRed.transform.position = pos;
				TableRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				Instantiate(TableSpawn,TableTransform.transform.position,TableTransform.transform.rotation);
				Table.SetActive(false);
				TableRed.SetActive(false);
				Delete();
			}
		}
		// Desktop attacks: a left click starts a swing once the Timer cooldown has passed.
		// Anim.timer and RC.timer are set to the end of the clip, CrossFade starts it, and Attack
		// resolves the hit and pushes Timer 1.16 s ahead. Both axes attack as Axe, both picks as
		// Pick, and both hummers and the torch as Hummer.
		if(!RC.mobile){
			if(Input.GetMouseButtonDown(0) && item.Active == "StoneAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Axe",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Axe",item.HPDamage);
			}
			// These are separate if chains, but item.Active can equal only one name, so at most
			// one swing starts per click.
			if(Input.GetMouseButtonDown(0) && item.Active == "StonePick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Pick",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronPick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Pick",item.HPDamage);
			}
			if(Input.GetMouseButtonDown(0) && item.Active == "StoneHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "Torch" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				Player.animation.CrossFade("LegAttack");
				Attack("Leg",item.HPDamage);
			}
		}else if(RC.mobile){
				if(RC.mobile && item.Active == "BasicFire" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							BasicFire.SetActive(false);
							BasicFireRed.SetActive(true);
						}else{
							BasicFire.SetActive(true);
							BasicFireRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						BasicFire.transform.position = pos;
						BasicFire.transform.rotation = rot;
						BasicFireRed.transform.position = pos;
						BasicFireRed.transform.rotation = rot;
					}
					// The same 10-unit rules as the mouse path apply. Clearing ItemGet on
					// placement lets the next frame's face leave InstallT straight away.
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(BasicFireSpawn,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation);
						BasicFire.SetActive(false);
						BasicFireRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Wall" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Wall.SetActive(false);
							WallRed.SetActive(true);
						}else{
							Wall.SetActive(true);
							WallRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Wall.transform.position = pos;
						Wall.transform.rotation = rot;
						WallRed.transform.position = pos;
						WallRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(WallSpawn,WallTransform.transform.position,WallTransform.transform.rotation);
						Wall.SetActive(false);
						WallRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "BArrow" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							BArrow.SetActive(false);
							BArrowRed.SetActive(true);
						}else{
							BArrow.SetActive(true);
							BArrowRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						BArrow.transform.position = pos;
						BArrow.transform.rotation = rot;
						BArrowRed.transform.position = pos;
						BArrowRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(BArrowSpawn,BArrowTransform.transform.position,BArrowTransform.transform.rotation);
						BArrow.SetActive(false);
						BArrowRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Wall2" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Wall2.SetActive(false);
							Wall2Red.SetActive(true);
						}else{
							Wall2.SetActive(true);
							Wall2Red.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Wall2.transform.position = pos;
						Wall2.transform.rotation = rot;
						Wall2Red.transform.position = pos;
						Wall2Red.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(Wall2Spawn,Wall2Transform.transform.position,Wall2Transform.transform.rotation);
						Wall2.SetActive(false);
						Wall2Red.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Trap" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Trap.SetActive(false);
							TrapRed.SetActive(true);
						}else{
							Trap.SetActive(true);
							TrapRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Trap.transform.position = pos;
						Trap.transform.rotation = rot;
						TrapRed.transform.position = pos;
						TrapRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(TrapSpawn,TrapTransform.transform.position,TrapTransform.transform.rotation);
						Trap.SetActive(false);
						TrapRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Roof" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Roof.SetActive(false);
							RoofRed.SetActive(true);
						}else{
							Roof.SetActive(true);
							RoofRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Roof.transform.position = pos;
						Roof.transform.rotation = rot;
						RoofRed.transform.position = pos;
						RoofRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(RoofSpawn,RoofTransform.transform.position,RoofTransform.transform.rotation);
						Roof.SetActive(false);
						RoofRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Shack" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Shack.SetActive(false);
							ShackRed.SetActive(true);
						}else{
							Shack.SetActive(true);
							ShackRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Shack.transform.position = pos;
						Shack.transform.rotation = rot;
						ShackRed.transform.position = pos;
						ShackRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(ShackSpawn,ShackTransform.transform.position,ShackTransform.transform.rotation);
						Shack.SetActive(false);
						ShackRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "StoneWall" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							StoneWall.SetActive(false);
							StoneWallRed.SetActive(true);
						}else{
							StoneWall.SetActive(true);
							StoneWallRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						StoneWall.transform.position = pos;
						StoneWall.transform.rotation = rot;
						StoneWallRed.transform.position = pos;
						StoneWallRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(StoneWallSpawn,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation);
						StoneWall.SetActive(false);
						StoneWallRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Bench" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Bench.SetActive(false);
							BenchRed.SetActive(true);
						}else{
							Bench.SetActive(true);
							BenchRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Bench.transform.position = pos;
						Bench.transform.rotation = rot;
						BenchRed.transform.position = pos;
						BenchRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(BenchSpawn,BenchTransform.transform.position,BenchTransform.transform.rotation);
						Bench.SetActive(false);
						BenchRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Stool" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Stool.SetActive(false);
							StoolRed.SetActive(true);
						}else{
							Stool.SetActive(true);
							StoolRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Stool.transform.position = pos;
						Stool.transform.rotation = rot;
						StoolRed.transform.position = pos;
						StoolRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(StoolSpawn,StoolTransform.transform.position,StoolTransform.transform.rotation);
						Stool.SetActive(false);
						StoolRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(RC.mobile && item.Active == "Table" && item.loock){
					ItemGet = true;
					if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
						if(Vector3.Distance(this.transform.position,hit.point) > 10){
							Table.SetActive(false);
							TableRed.SetActive(true);
						}else{
							Table.SetActive(true);
							TableRed.SetActive(false);
						}
						Vector3 pos = hit.point;
						Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
						Table.transform.position = pos;
						Table.transform.rotation = rot;
						TableRed.transform.position = pos;
						TableRed.transform.rotation = rot;
					}
					if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
						Instantiate(TableSpawn,TableTransform.transform.position,TableTransform.transform.rotation);
						Table.SetActive(false);
						TableRed.SetActive(false);
						Delete();
						ItemGet = false;
					}
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneAxe" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Axe",item.HPDamage);
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronAxe" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Axe",item.HPDamage);
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StonePick" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Pick",item.HPDamage);
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronPick" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Pick",item.HPDamage);
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneHummer" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Hummer",item.HPDamage);
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronHummer" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Hummer",item.HPDamage);
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "Torch" && Timer < Time.timeSinceLevelLoad){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
					Player.animation.CrossFade("AxeAttack");
					Attack("Hummer",item.HPDamage);
				}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "" && Timer < Time.timeSinceLevelLoad && doing == ""){
					Anim.timer = Time.timeSinceLevelLoad + Player.animation["LegAttack"].length;
					RC.timer = Time.timeSinceLevelLoad + Player.animation["LegAttack"].length;
					Player.animation.CrossFade("LegAttack");
					Attack("Leg",item.HPDamage);
				}
			}
			// item is reloaded only now, so everything above acted on the previous frame's item; a
			// newly selected tool is used from the next frame.
			item = inv.curItem;
			// Shows only the model matching item.Active. Buildables, an empty hand and any unknown
			// name hide all seven.
			if(item.Active == "StoneAxe"){
				StoneAxe.SetActive(true);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}else if(item.Active == "IronAxe"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(true);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}else if(item.Active == "StonePick"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(true);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}else if(item.Active == "IronPick"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(true);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}else if(item.Active == "StoneHummer"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(true);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}else if(item.Active == "IronHummer"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(true);
				Torch.SetActive(false);
			}else if(item.Active == "Torch"){
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(true);
			}else {
				StoneAxe.SetActive(false);
				IronAxe.SetActive(false);
				StonePick.SetActive(false);
				IronPick.SetActive(false);
				StoneHammer.SetActive(false);
				IronHammer.SetActive(false);
				Torch.SetActive(false);
			}
		}else if(mp){
		// In networked play the button's GameObject follows the network manager's menu, compared
		// with lowercase game, while its enabled flag below still follows the inventory's Menu,
		// compared with Game; both must allow it for the button to respond.
		if(MP.menu != "game"){
			AttackEB.gameObject.SetActive(false);
		}else if(MP.menu == "game"){
			AttackEB.gameObject.SetActive(true);
		}
		// Same five-second expiry as in single-player.
		if(time < Time.timeSinceLevelLoad){
			getitem = false;
		}
		
		// Same gathering rule as in single-player, but the source's count is reduced through the
		// MinusMany RPC sent to all peers and buffered, so players who join later also receive it.
		// The local inventory gains the item directly.
		if(GI != null && !ItemGet && doing == "GetItem" && AttackEB.buttonState == EasyButton.ButtonState.Down){
			int rnd = Random.Range(1,2);
			if(GI.ItemName == "Stone"){
				inv.AddStone(rnd);
				GI.networkView.RPC("MinusMany", RPCMode.AllBuffered, rnd);}
			if(GI.ItemName == "Wood"){
				inv.AddWood(rnd);
				GI.networkView.RPC("MinusMany", RPCMode.AllBuffered, rnd);}
		}

		if(inv.Menu != "Game"){
			AttackEB.enabled = false;
		}else{
			AttackEB.enabled = true;
		}

		// Same face selection as in single-player, lagging one frame behind the mode.
		if(!ItemGet && doing == "Pickaxe"){
			AttackEB.NormalTexture = PickAxeT;
			AttackEB.ActiveTexture = PickAxeT;
		}else if(!ItemGet && doing == "Hummer"){
			AttackEB.NormalTexture = HummerT;
			AttackEB.ActiveTexture = HummerT;
		}else if(!ItemGet && doing == "Axe"){
			AttackEB.NormalTexture = AxeT;
			AttackEB.ActiveTexture = AxeT;
		}else if(!ItemGet && doing == "GetItem"){
			AttackEB.NormalTexture = GetT;
			AttackEB.ActiveTexture = GetT;
		}else if(!ItemGet && doing == "Torch"){
			AttackEB.NormalTexture = TorchT;
			AttackEB.ActiveTexture = TorchT;
		}else if(!ItemGet && doing == ""){
			AttackEB.NormalTexture = LegT;
			AttackEB.ActiveTexture = LegT;
		}else if(ItemGet){
			AttackEB.NormalTexture = InstallT;
			AttackEB.ActiveTexture = InstallT;
		}
		
		// Same mode derivation as in single-player.
		if(getitem){
			doing = "GetItem";
			ItemGet = false;
		}
		else if(!getitem && item.Active == "StonePick"){
			doing = "Pickaxe";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronPick"){
			doing = "Pickaxe";
			ItemGet = false;
		}else if(!getitem && item.Active == "StoneAxe"){
			doing = "Axe";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronAxe"){
			doing = "Axe";
			ItemGet = false;
		}else if(!getitem && item.Active == "StoneHummer"){
			doing = "Hummer";
			ItemGet = false;
		}else if(!getitem && item.Active == "IronHummer"){
			doing = "Hummer";
			ItemGet = false;
		}else if(!getitem && item.Active == "Torch"){
			doing = "Torch";
			ItemGet = false;
		}else if(!getitem && item.Active == "BasicFire"){
			doing = "";
			ItemGet = false;
		}else if(!getitem){
			doing = "";
			ItemGet = false;
		}
		
		Debug.DrawRay(Camera.main.transform.position,Camera.main.transform.forward,Color.green);
		// Networked desktop placement: the preview is unchanged, and the click either spawns the
		// prefab as a network object when this peer is the server, or calls Spawn on the server
		// with an index that Spawn maps back to a prefab and the helper's pose.
		if(item.Active == "BasicFire" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
				BasicFire.SetActive(false);
					BasicFireRed.SetActive(true);
				}else{
					BasicFire.SetActive(true);
					BasicFireRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				BasicFire.transform.position = pos;
				BasicFire.transform.rotation = rot;
				BasicFireRed.transform.position = pos;
				BasicFireRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(BasicFireSpawn,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation,0);
				}else{
					// Index 0 selects BasicFireSpawn in Spawn.
					networkView.RPC("Spawn",RPCMode.Server,0,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation);
				}
				BasicFire.SetActive(false);
				BasicFireRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Wall" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Wall.SetActive(false);
					WallRed.SetActive(true);
				}else{
					Wall.SetActive(true);
					WallRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Wall.transform.position = pos;
				Wall.transform.rotation = rot;
				WallRed.transform.position = pos;
				WallRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(WallSpawn,WallTransform.transform.position,WallTransform.transform.rotation,0);
				}else{
					// Index 1 selects WallSpawn.
					networkView.RPC("Spawn",RPCMode.Server,1,WallTransform.transform.position,WallTransform.transform.rotation);
				}
				Wall.SetActive(false);
				WallRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "BArrow" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					BArrow.SetActive(false);
					BArrowRed.SetActive(true);
				}else{
					BArrow.SetActive(true);
					BArrowRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				BArrow.transform.position = pos;
				BArrow.transform.rotation = rot;
				BArrowRed.transform.position = pos;
				BArrowRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(BArrowSpawn,BArrowTransform.transform.position,BArrowTransform.transform.rotation,0);
				}else{
					// Index 10 selects BArrowSpawn.
					networkView.RPC("Spawn",RPCMode.Server,10,BArrowTransform.transform.position,BArrowTransform.transform.rotation);
				}
				BArrow.SetActive(false);
				BArrowRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Wall2" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Wall2.SetActive(false);
					Wall2Red.SetActive(true);
				}else{
					Wall2.SetActive(true);
					Wall2Red.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Wall2.transform.position = pos;
				Wall2.transform.rotation = rot;
				Wall2Red.transform.position = pos;
				Wall2Red.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(Wall2Spawn,Wall2Transform.transform.position,Wall2Transform.transform.rotation,0);
				}else{
					// Index 2 selects Wall2Spawn.
					networkView.RPC("Spawn",RPCMode.Server,2,Wall2Transform.transform.position,Wall2Transform.transform.rotation);
				}
				Wall2.SetActive(false);
				Wall2Red.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Roof" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Roof.SetActive(false);
					RoofRed.SetActive(true);
				}else{
					Roof.SetActive(true);
					RoofRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Roof.transform.position = pos;
				Roof.transform.rotation = rot;
				RoofRed.transform.position = pos;
				RoofRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(RoofSpawn,RoofTransform.transform.position,RoofTransform.transform.rotation,0);
				}else{
					// Index 7 selects RoofSpawn.
					networkView.RPC("Spawn",RPCMode.Server,7,RoofTransform.transform.position,RoofTransform.transform.rotation);
				}
				Roof.SetActive(false);
				RoofRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Shack" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Shack.SetActive(false);
					ShackRed.SetActive(true);
				}else{
					Shack.SetActive(true);
					ShackRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Shack.transform.position = pos;
				Shack.transform.rotation = rot;
				ShackRed.transform.position = pos;
				ShackRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(ShackSpawn,ShackTransform.transform.position,ShackTransform.transform.rotation,0);
				}else{
					// Index 9 selects ShackSpawn.
					networkView.RPC("Spawn",RPCMode.Server,9,ShackTransform.transform.position,ShackTransform.transform.rotation);
				}
				Shack.SetActive(false);
				ShackRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "StoneWall" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					StoneWall.SetActive(false);
					StoneWallRed.SetActive(true);
				}else{
					StoneWall.SetActive(true);
					StoneWallRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				StoneWall.transform.position = pos;
				StoneWall.transform.rotation = rot;
				StoneWallRed.transform.position = pos;
				StoneWallRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(StoneWallSpawn,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation,0);
				}else{
					// Index 8 selects StoneWallSpawn.
					networkView.RPC("Spawn",RPCMode.Server,8,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation);
				}
				StoneWall.SetActive(false);
				StoneWallRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Trap" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Trap.SetActive(false);
					TrapRed.SetActive(true);
				}else{
					Trap.SetActive(true);
					TrapRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Trap.transform.position = pos;
				Trap.transform.rotation = rot;
				TrapRed.transform.position = pos;
				TrapRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(TrapSpawn,TrapTransform.transform.position,TrapTransform.transform.rotation,0);
				}else{
					// Index 3 selects TrapSpawn.
					networkView.RPC("Spawn",RPCMode.Server,3,TrapTransform.transform.position,TrapTransform.transform.rotation);
				}
				Trap.SetActive(false);
				TrapRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Bench" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Bench.SetActive(false);
					BenchRed.SetActive(true);
				}else{
					Bench.SetActive(true);
					BenchRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Bench.transform.position = pos;
				Bench.transform.rotation = rot;
				BenchRed.transform.position = pos;
				BenchRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(BenchSpawn,BenchTransform.transform.position,BenchTransform.transform.rotation,0);
				}else{
					// Index 4 selects BenchSpawn.
					networkView.RPC("Spawn",RPCMode.Server,4,BenchTransform.transform.position,BenchTransform.transform.rotation);
				}
				Bench.SetActive(false);
				BenchRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Stool" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Stool.SetActive(false);
					StoolRed.SetActive(true);
				}else{
					Stool.SetActive(true);
					StoolRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Stool.transform.position = pos;
				Stool.transform.rotation = rot;
				StoolRed.transform.position = pos;
				StoolRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(StoolSpawn,StoolTransform.transform.position,StoolTransform.transform.rotation,0);
				}else{
					// Index 5 selects StoolSpawn.
					networkView.RPC("Spawn",RPCMode.Server,5,StoolTransform.transform.position,StoolTransform.transform.rotation);
				}
				Stool.SetActive(false);
				StoolRed.SetActive(false);
				Delete();
			}
		}else if(item.Active == "Table" && item.loock && !RC.mobile){
			if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
				if(Vector3.Distance(this.transform.position,hit.point) > 10){
					Table.SetActive(false);
					TableRed.SetActive(true);
				}else{
					Table.SetActive(true);
					TableRed.SetActive(false);
				}
				Vector3 pos = hit.point;
				Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
				Table.transform.position = pos;
				Table.transform.rotation = rot;
				TableRed.transform.position = pos;
				TableRed.transform.rotation = rot;
			}
			if(Input.GetMouseButtonDown(1) && Vector3.Distance(this.transform.position,hit.point) < 10){
				if(Network.isServer){
					Network.Instantiate(TableSpawn,TableTransform.transform.position,TableTransform.transform.rotation,0);
				}else{
					// Index 6 selects TableSpawn.
					networkView.RPC("Spawn",RPCMode.Server,6,TableTransform.transform.position,TableTransform.transform.rotation);
				}
				Table.SetActive(false);
				TableRed.SetActive(false);
				Delete();
			}
		}
		// Networked desktop attacks keep the same cooldown and timers, but start the clip through
		// the anim RPC sent to every peer and buffered instead of a local CrossFade, so the other
		// copies of this player receive the call as well.
		if(!RC.mobile){
			if(Input.GetMouseButtonDown(0) && item.Active == "StoneAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Axe",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Axe",item.HPDamage);
			}
			if(Input.GetMouseButtonDown(0) && item.Active == "StonePick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Pick",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronPick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Pick",item.HPDamage);
			}
			if(Input.GetMouseButtonDown(0) && item.Active == "StoneHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "IronHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "Torch" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(Input.GetMouseButtonDown(0) && item.Active == "" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"LegAttack");
				Attack("Leg",item.HPDamage);
			}
		}else if(RC.mobile){
			if(RC.mobile && item.Active == "BasicFire" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						BasicFire.SetActive(false);
						BasicFireRed.SetActive(true);
					}else{
						BasicFire.SetActive(true);
						BasicFireRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					BasicFire.transform.position = pos;
					BasicFire.transform.rotation = rot;
					BasicFireRed.transform.position = pos;
					BasicFireRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(BasicFireSpawn,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation,0);
					}else{
						// The client sends index 0 and the helper's pose; the server creates the
						// fire.
						networkView.RPC("Spawn",RPCMode.Server,0,BasicFireTransform.transform.position,BasicFireTransform.transform.rotation);
					}
					BasicFire.SetActive(false);
					BasicFireRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Wall" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Wall.SetActive(false);
						WallRed.SetActive(true);
					}else{
						Wall.SetActive(true);
						WallRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Wall.transform.position = pos;
					Wall.transform.rotation = rot;
					WallRed.transform.position = pos;
					WallRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(WallSpawn,WallTransform.transform.position,WallTransform.transform.rotation,0);
					}else{
						// Index 1, Wall.
						networkView.RPC("Spawn",RPCMode.Server,1,WallTransform.transform.position,WallTransform.transform.rotation);
					}
					Wall.SetActive(false);
					WallRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "BArrow" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						BArrow.SetActive(false);
						BArrowRed.SetActive(true);
					}else{
						BArrow.SetActive(true);
						BArrowRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					BArrow.transform.position = pos;
					BArrow.transform.rotation = rot;
					BArrowRed.transform.position = pos;
					BArrowRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(BArrowSpawn,BArrowTransform.transform.position,BArrowTransform.transform.rotation,0);
					}else{
						// Index 10, BArrow.
						networkView.RPC("Spawn",RPCMode.Server,10,BArrowTransform.transform.position,BArrowTransform.transform.rotation);
					}
					BArrow.SetActive(false);
					BArrowRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Roof" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Roof.SetActive(false);
						RoofRed.SetActive(true);
					}else{
						Roof.SetActive(true);
						RoofRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Roof.transform.position = pos;
					Roof.transform.rotation = rot;
					RoofRed.transform.position = pos;
					RoofRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(RoofSpawn,RoofTransform.transform.position,RoofTransform.transform.rotation,0);
					}else{
						// Index 7, Roof.
						networkView.RPC("Spawn",RPCMode.Server,7,RoofTransform.transform.position,RoofTransform.transform.rotation);
					}
					Roof.SetActive(false);
					RoofRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Shack" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Shack.SetActive(false);
						ShackRed.SetActive(true);
					}else{
						Shack.SetActive(true);
						ShackRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Shack.transform.position = pos;
					Shack.transform.rotation = rot;
					ShackRed.transform.position = pos;
					ShackRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(ShackSpawn,ShackTransform.transform.position,ShackTransform.transform.rotation,0);
					}else{
						// Index 9, Shack.
						networkView.RPC("Spawn",RPCMode.Server,9,ShackTransform.transform.position,ShackTransform.transform.rotation);
					}
					Shack.SetActive(false);
					ShackRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "StoneWall" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						StoneWall.SetActive(false);
						StoneWallRed.SetActive(true);
					}else{
						StoneWall.SetActive(true);
						StoneWallRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					StoneWall.transform.position = pos;
					StoneWall.transform.rotation = rot;
					StoneWallRed.transform.position = pos;
					StoneWallRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(StoneWallSpawn,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation,0);
					}else{
						// Index 8, StoneWall.
						networkView.RPC("Spawn",RPCMode.Server,8,StoneWallTransform.transform.position,StoneWallTransform.transform.rotation);
					}
					StoneWall.SetActive(false);
					StoneWallRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Wall2" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Wall2.SetActive(false);
						Wall2Red.SetActive(true);
					}else{
						Wall2.SetActive(true);
						Wall2Red.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Wall2.transform.position = pos;
					Wall2.transform.rotation = rot;
					Wall2Red.transform.position = pos;
					Wall2Red.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(Wall2Spawn,Wall2Transform.transform.position,Wall2Transform.transform.rotation,0);
					}else{
						// Index 2, Wall2.
						networkView.RPC("Spawn",RPCMode.Server,2,Wall2Transform.transform.position,Wall2Transform.transform.rotation);
					}
					Wall2.SetActive(false);
					Wall2Red.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Trap" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Trap.SetActive(false);
						TrapRed.SetActive(true);
					}else{
						Trap.SetActive(true);
						TrapRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Trap.transform.position = pos;
					Trap.transform.rotation = rot;
					TrapRed.transform.position = pos;
					TrapRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(TrapSpawn,TrapTransform.transform.position,TrapTransform.transform.rotation,0);
					}else{
						// Index 3, Trap.
						networkView.RPC("Spawn",RPCMode.Server,3,TrapTransform.transform.position,TrapTransform.transform.rotation);
					}
					Trap.SetActive(false);
					TrapRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Bench" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Bench.SetActive(false);
						BenchRed.SetActive(true);
					}else{
						Bench.SetActive(true);
						BenchRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Bench.transform.position = pos;
					Bench.transform.rotation = rot;
					BenchRed.transform.position = pos;
					BenchRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(BenchSpawn,BenchTransform.transform.position,BenchTransform.transform.rotation,0);
					}else{
						// Index 4, Bench.
						networkView.RPC("Spawn",RPCMode.Server,4,BenchTransform.transform.position,BenchTransform.transform.rotation);
					}
					Bench.SetActive(false);
					BenchRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Stool" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Stool.SetActive(false);
						StoolRed.SetActive(true);
					}else{
						Stool.SetActive(true);
						StoolRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Stool.transform.position = pos;
					Stool.transform.rotation = rot;
					StoolRed.transform.position = pos;
					StoolRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(StoolSpawn,StoolTransform.transform.position,StoolTransform.transform.rotation,0);
					}else{
						// Index 5, Stool.
						networkView.RPC("Spawn",RPCMode.Server,5,StoolTransform.transform.position,StoolTransform.transform.rotation);
					}
					Stool.SetActive(false);
					StoolRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(RC.mobile && item.Active == "Table" && item.loock){
				ItemGet = true;
				if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
					if(Vector3.Distance(this.transform.position,hit.point) > 10){
						Table.SetActive(false);
						TableRed.SetActive(true);
					}else{
						Table.SetActive(true);
						TableRed.SetActive(false);
					}
					Vector3 pos = hit.point;
					Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
					Table.transform.position = pos;
					Table.transform.rotation = rot;
					TableRed.transform.position = pos;
					TableRed.transform.rotation = rot;
				}
				if(AttackEB.buttonState == EasyButton.ButtonState.Down && Vector3.Distance(this.transform.position,hit.point) < 10){
					if(Network.isServer){
						Network.Instantiate(TableSpawn,TableTransform.transform.position,TableTransform.transform.rotation,0);
					}else{
						// Index 6, Table.
						networkView.RPC("Spawn",RPCMode.Server,6,TableTransform.transform.position,TableTransform.transform.rotation);
					}
					Table.SetActive(false);
					TableRed.SetActive(false);
					Delete();
					ItemGet = false;
				}
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Axe",item.HPDamage);
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronAxe" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Axe",item.HPDamage);
			}
			if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StonePick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Pick",item.HPDamage);
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronPick" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Pick",item.HPDamage);
			}
			if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "StoneHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "IronHummer" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "Torch" && Timer < Time.timeSinceLevelLoad){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["AxeAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"AxeAttack");
				Attack("Hummer",item.HPDamage);
			}else if(AttackEB.buttonState == EasyButton.ButtonState.Press && item.Active == "" && Timer < Time.timeSinceLevelLoad && doing == ""){
				Anim.timer = Time.timeSinceLevelLoad + Player.animation["LegAttack"].length;
				RC.timer = Time.timeSinceLevelLoad + Player.animation["LegAttack"].length;
				networkView.RPC("anim",RPCMode.AllBuffered,"LegAttack");
				Attack("Leg",item.HPDamage);
			}
		}
		// Reloaded last, as in single-player. This chain toggles only the six tools; the torch is
		// left to SetItem.
		item = inv.curItem;
		if(item.Active == "StoneAxe"){
			StoneAxe.SetActive(true);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
		}else if(item.Active == "IronAxe"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(true);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
		}else if(item.Active == "StonePick"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(true);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
		}else if(item.Active == "IronPick"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(true);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
		}else if(item.Active == "StoneHummer"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(true);
			IronHammer.SetActive(false);
		}else if(item.Active == "IronHummer"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(true);
		}else {
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
		}

		// Sent every frame to all peers, this copy included, without buffering. Each receiving
		// copy runs SetItem with the name, so a peer that joins later catches up on the next call.
		networkView.RPC("SetItem",RPCMode.All,item.Active);	
			}
	}

	/// <summary>
	/// While inside a collider tagged CanGet, each physics step marks gathering as available,
	/// remembers the source's GetItem component, and moves the expiry to five seconds past the
	/// current level time.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.tag == "CanGet"){
			getitem = true;
			GI = col.gameObject.GetComponent<GetItem>();
			time = Time.timeSinceLevelLoad + 5;
		}
	}

	/// <summary>
	/// Leaving a CanGet collider drops availability at once instead of waiting for the expiry. GI
	/// keeps its last value, but gathering also needs GetItem mode, which needs getitem.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.tag == "CanGet"){
			getitem = false;
		}
	}

	/// <summary>
	/// Resolves one swing by casting from the camera up to 200 units. Depending on the attack type
	/// and the hit object's tag, it gathers resources, damages a monster or another player, and
	/// spawns an effect at the hit point. Trees, stone and monsters cost the current slot 2 points
	/// of Damage. Timer is set 1.16 s ahead whether or not anything was hit, so a miss still costs
	/// the cooldown.
	/// </summary>
	void Attack(string AttackType ,float Damage){
		if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,200)){
			oobject = hit.collider.gameObject;
			Vector3 pos = hit.point;
			Quaternion rot = Quaternion.FromToRotation(Vector3.up,hit.normal);
			if(AttackType == "Axe"){
				if(hit.collider.gameObject.tag == "Tree"){
					Tree T = hit.collider.gameObject.GetComponent<Tree>();
					// Random.Range(0,35) yields 0 to 34, so rnd < 35 always holds and only T.Log >
					// -1 decides. Each success takes 0 to 2 logs; with Log at 0 the test still
					// passes and Log can end at -1 or -2, after which it fails.
					int rnd = Random.Range(0,35);
					if(rnd < 35 && T.Log > -1){
						int rnd2 = Random.Range(0,3);
						// Offline the count changes directly. Online the MinusLog RPC, sent to all
						// peers and buffered, changes it on every copy, and the chip effect is
						// created as a network object.
						if(!mp){
							T.Log -= rnd2;
							Instantiate(WoodP,pos,rot);
						}else{
							T.gameObject.networkView.RPC("MinusLog",RPCMode.AllBuffered,rnd2);
							Network.Instantiate(WoodP,pos,rot,0);
						}
						// The player gains exactly what the tree lost, which can be zero.
						inv.AddWood(rnd2);
					}
					// InvNum is 1-based: slot 3 is Items[2]. Wear is applied even when no wood
					// dropped.
					inv.Items[inv.InvNum - 1].Damage -= 2;
				}else if(hit.collider.tag == "Monster"){
					AI AI = hit.collider.GetComponent<AI>();
					if(!mp){
						// HPDamage is cast to int, which drops the fraction: 7.9 deals 7.
						AI.mhp -= (int)item.HPDamage;
						Instantiate(BloodP,pos,rot);
					}else{
						// The Damage RPC is buffered to all peers, so every copy of the monster
						// loses the same amount.
						AI.gameObject.networkView.RPC("Damage",RPCMode.AllBuffered,(int)item.HPDamage);
						Network.Instantiate(BloodP,pos,rot,0);
					}
					inv.Items[inv.InvNum - 1].Damage -= 2;
				}else if(hit.collider.tag == "Player" && hit.collider != collider){
					hit.collider.networkView.RPC("DamagE",RPCMode.AllBuffered,item.HPDamage);
					}
			}else if(AttackType == "Pick"){
				if(hit.collider.gameObject.tag == "Stone"){
					Stone S = hit.collider.gameObject.GetComponent<Stone>();
					// Random.Range(0,100) yields 0 to 99, split into stone for 0–34 (35%), coal
					// for 35–74 (40%) and iron for 75–99 (25%). Each case takes 0 to 2 of that
					// ore.
					int rnd = Random.Range(0,100);
					if(rnd < 35){
						int rnd2 = Random.Range(0,3);
						if(!mp){
							Instantiate(StoneP,pos,rot);
							S.StoneHave -= rnd2;
						}else{
							// MinusOre receives stone, coal and iron amounts in that order; only
							// the chosen ore's amount is non-zero.
							S.networkView.RPC("MinusOre",RPCMode.AllBuffered,rnd2,0,0);
							Network.Instantiate(StoneP,pos,rot,0);
						}
						inv.AddStone(rnd2);
					}else if(rnd > 34 && rnd < 75){
						int rnd2 = Random.Range(0,3);
						if(!mp){
							Instantiate(StoneP,pos,rot);
							S.CoalHave -= rnd2;
						}else{
							S.networkView.RPC("MinusOre",RPCMode.AllBuffered,0,rnd2,0);
							Network.Instantiate(StoneP,pos,rot,0);
						}
						inv.AddCoal(rnd2);
					}else if(rnd > 74){
						int rnd2 = Random.Range(0,3);
						if(!mp){
							S.IronHave -= rnd2;
							Instantiate(StoneP,pos,rot);
						}else{
							S.networkView.RPC("MinusOre",RPCMode.AllBuffered,0,0,rnd2);
							Network.Instantiate(StoneP,pos,rot,0);
						}
						inv.AddIron(rnd2);
					}
					// Wear applies on every stone hit, whichever ore came out.
					inv.Items[inv.InvNum - 1].Damage -= 2;
				}else if(hit.collider.tag == "Monster"){
					AI AI = hit.collider.GetComponent<AI>();
					if(!mp){
						AI.mhp -= (int)item.HPDamage;
						Instantiate(BloodP,pos,rot);
					}else{
						AI.gameObject.networkView.RPC("Damage",RPCMode.AllBuffered,(int)item.HPDamage);
						Network.Instantiate(BloodP,pos,rot,0);
					}
					inv.Items[inv.InvNum - 1].Damage -= 2;
				}else if(hit.collider.tag == "Player" && hit.collider != collider){
					hit.collider.networkView.RPC("DamagE",RPCMode.AllBuffered,item.HPDamage);
					Network.Instantiate(BloodP,pos,rot,0);
				}
			}else if(AttackType == "Hummer"){
				// The Hummer type, also used by the torch, only hits monsters and players; it
				// gathers nothing.
				if(hit.collider.tag == "Monster"){
					AI AI = hit.collider.GetComponent<AI>();
					if(!mp){
						AI.mhp -= (int)item.HPDamage;
						Instantiate(BloodP,pos,rot);
					}else{
						AI.gameObject.networkView.RPC("Damage",RPCMode.AllBuffered,(int)item.HPDamage);
						Network.Instantiate(BloodP,pos,rot,0);
					}
					inv.Items[inv.InvNum - 1].Damage -= 2;
				}else if(hit.collider.tag == "Player" && hit.collider != collider){
					hit.collider.networkView.RPC("DamagE",RPCMode.AllBuffered,item.HPDamage);
					Network.Instantiate(BloodP,pos,rot,0);
				}
			}else if(AttackType == "Leg"){
				// A kick deals a fixed 3 whatever the held item and costs no durability.
				if(hit.collider.tag == "Monster"){
					AI AI = hit.collider.GetComponent<AI>();
					if(!mp){
						AI.mhp -= 3;
						Instantiate(BloodP,pos,rot);
					}else{
						AI.gameObject.networkView.RPC("Damage",RPCMode.AllBuffered,3);
						Network.Instantiate(BloodP,pos,rot,0);
					}
				}else if(hit.collider.tag == "Player" && hit.collider != collider){
					// The float literal matches the float HPDamage passed in the tool branches.
					hit.collider.networkView.RPC("DamagE",RPCMode.AllBuffered,3f);
					Network.Instantiate(BloodP,pos,rot,0);
				}
			}
		}
		// Set after the raycast branch, so hits and misses share the same 1.16-second cooldown.
		Timer = Time.timeSinceLevelLoad + 1.16f;
	}

	/// <summary>
	/// Consumes one of the placed item: clears both current-item references in the inventory and
	/// lowers the stack count of slot InvNum, stored at index InvNum - 1. The local item field
	/// keeps its old value until Update reloads it from inv.curItem.
	/// </summary>
	void Delete(){
		inv.curItem = null;
		inv.curItem2 = null;
		inv.Items[inv.InvNum - 1].howmany--;
	}

	/// <summary>
	/// Receiving side of the per-frame name broadcast. Each branch enables exactly one of the seven
	/// held models, torch included, and any other name hides them all, so remote copies match the
	/// sender.
	/// </summary>
	[RPC] void SetItem(string ItemName){
		if(ItemName == "StoneAxe"){
			StoneAxe.SetActive(true);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}else if(ItemName == "IronAxe"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(true);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}else if(ItemName == "StonePick"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(true);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}else if(ItemName == "IronPick"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(true);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}else if(ItemName == "StoneHummer"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(true);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}else if(ItemName == "IronHummer"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(true);
			Torch.SetActive(false);
		}else if(ItemName == "Torch"){
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(true);
		}else {
			StoneAxe.SetActive(false);
			IronAxe.SetActive(false);
			StonePick.SetActive(false);
			IronPick.SetActive(false);
			StoneHammer.SetActive(false);
			IronHammer.SetActive(false);
			Torch.SetActive(false);
		}
	}

	/// <summary>
	/// Server side of client placement. The spawn pose is the one the client sends, taken from its
	/// own Transform helper where its ghost stood. Indices that are not listed spawn nothing.
	/// </summary>
	[RPC] void Spawn(int spawnnum, Vector3 pos, Quaternion rot){
		// Index map shared with the client calls in Update: 0 BasicFire, 1 Wall, 2 Wall2, 3 Trap,
		// 4 Bench, 5 Stool, 6 Table, 7 Roof, 8 StoneWall, 9 Shack, 10 BArrow. Each match creates
		// the prefab as a network object in group 0 at the pose the client sent.
		if(spawnnum == 0){
			Network.Instantiate(BasicFireSpawn,pos,rot,0);
		}
		else if(spawnnum == 1){
			Network.Instantiate(WallSpawn,pos,rot,0);
		}
		else if(spawnnum == 2){
			Network.Instantiate(Wall2Spawn,pos,rot,0);
		}
		else if(spawnnum == 3){
			Network.Instantiate(TrapSpawn,pos,rot,0);
		}
		else if(spawnnum == 4){
			Network.Instantiate(BenchSpawn,pos,rot,0);
		}
		else if(spawnnum == 5){
			Network.Instantiate(StoolSpawn,pos,rot,0);
		}
		else if(spawnnum == 6){
			Network.Instantiate(TableSpawn,pos,rot,0);
		}
		else if(spawnnum == 8){
			// Index 8 is tested before 7; each index matches one branch, so the order does not
			// change the result.
			Network.Instantiate(StoneWallSpawn,pos,rot,0);
		}
		else if(spawnnum == 7){
			Network.Instantiate(RoofSpawn,pos,rot,0);
		}
		else if(spawnnum == 9){
			Network.Instantiate(ShackSpawn,pos,rot,0);
		}
		else if(spawnnum == 10){
			Network.Instantiate(BArrowSpawn,pos,rot,0);
		}
	}
}
