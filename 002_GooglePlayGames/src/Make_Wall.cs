/*
 * Fills a fixed layout of slot positions with copies of five block prefabs once, when the
 * component starts. Start makes 66 copies. For each slot Transform it instantiates one chosen
 * prefab, makes the copy a child of that slot and zeroes its local position, so the slot decides
 * where the block sits. Most copies also get an identity local rotation so they face along the
 * slot's axes; the nine put on the center4 and center6 slots skip that step. The component keeps
 * no reference to the copies and does nothing per frame, so the slots' child lists are the only
 * record of what was built.
 */
using UnityEngine;

public class Make_Wall : MonoBehaviour {
	/// <summary>
	/// Prefabs that Start copies; gold1 is used four times, all on the center1 and center2 slots. A
	/// prefab left unassigned in the Inspector makes Instantiate throw at its first use, so Start
	/// stops there and every slot after that point stays empty.
	/// </summary>
	public GameObject gold1;
	/// <summary>
	/// gold2 is the most used gold prefab, with 14 copies spread over the center6, left, right,
	/// under and up slots.
	/// </summary>
	public GameObject gold2;
	/// <summary>
	/// gold3 gets 10 copies, including the middle slot p2 of both center1 and center2.
	/// </summary>
	public GameObject gold3;
	/// <summary>
	/// gold4 gets 9 copies, seven of them on the center4 and center6 slots, whose copies keep their
	/// world rotation instead of being squared to the slot.
	/// </summary>
	public GameObject gold4;
	/// <summary>
	/// stone supplies 29 of the 66 copies; every slot with stone in its name receives one.
	/// </summary>
	public GameObject stone;
	/// <summary>
	/// Slot Transforms, one per copy: each receives exactly one child from Start, placed at its own
	/// origin. A slot left unassigned throws when Start reads its transform, ending the build at
	/// that slot.
	/// </summary>
	public Transform center1_gold_p1;
	public Transform center1_gold_p2;
	public Transform center1_gold_p3;
	public Transform center1_stone_p1;
	public Transform center1_stone_p2;
	public Transform center1_stone_p3;
	public Transform center2_gold_p1;
	public Transform center2_gold_p2;
	public Transform center2_gold_p3;
	public Transform center2_stone_p1;
	public Transform center2_stone_p2;
	public Transform center2_stone_p3;
	/// <summary>
	/// The center4 and center6 slots take only gold prefabs, nine in all, and are the only slots
	/// whose copies keep the rotation they were instantiated with.
	/// </summary>
	public Transform center4_gold_p1;
	public Transform center4_gold_p2;
	public Transform center4_gold_p3;
	public Transform center6_gold_p1;
	public Transform center6_gold_p2;
	public Transform center6_gold_p3;
	public Transform center6_gold_p4;
	public Transform center6_gold_p5;
	public Transform center6_gold_p6;
	/// <summary>
	/// default2 has only this one slot, and it takes a stone.
	/// </summary>
	public Transform default2_stone_p1;
	/// <summary>
	/// left1, left2, right1, right2 and all three up groups have a single gold slot and a single
	/// stone slot, both named p2; left3 and right3 have p1 to p3 of each.
	/// </summary>
	public Transform left1_gold_p2;
	public Transform left1_stone_p2;
	public Transform left2_gold_p2;
	public Transform left2_stone_p2;
	public Transform left3_gold_p1;
	public Transform left3_gold_p2;
	public Transform left3_gold_p3;
	public Transform left3_stone_p1;
	public Transform left3_stone_p2;
	public Transform left3_stone_p3;
	public Transform right1_gold_p2;
	public Transform right1_stone_p2;
	public Transform right2_gold_p2;
	public Transform right2_stone_p2;
	public Transform right3_gold_p1;
	public Transform right3_gold_p2;
	public Transform right3_gold_p3;
	public Transform right3_stone_p1;
	public Transform right3_stone_p2;
	public Transform right3_stone_p3;
	/// <summary>
	/// under1 to under3 each have three gold slots and three stone slots.
	/// </summary>
	public Transform under1_gold_p1;
	public Transform under1_gold_p2;
	public Transform under1_gold_p3;
	public Transform under1_stone_p1;
	public Transform under1_stone_p2;
	public Transform under1_stone_p3;
	public Transform under2_gold_p1;
	public Transform under2_gold_p2;
	public Transform under2_gold_p3;
	public Transform under2_stone_p1;
	public Transform under2_stone_p2;
	public Transform under2_stone_p3;
	public Transform under3_gold_p1;
	public Transform under3_gold_p2;
	public Transform under3_gold_p3;
	public Transform under3_stone_p1;
	public Transform under3_stone_p2;
	public Transform under3_stone_p3;
	public Transform up1_gold_p2;
	public Transform up1_stone_p2;
	public Transform up2_gold_p2;
	public Transform up2_stone_p2;
	public Transform up3_gold_p2;
	public Transform up3_stone_p2;

	// Use this for initialization
	void Start () {
		// Instantiate returns Object, so the cast is needed to reach the copy's transform; until
		// it is reparented the copy sits at the prefab's stored position and rotation in world
		// space.
		GameObject clone1 = (GameObject)Instantiate (gold1);
		// Assigning parent keeps the copy's world position and rotation, so the next two lines are
		// what actually snap it onto the slot; without them the block would stay where the prefab
		// was saved.
		clone1.transform.parent = center1_gold_p1.transform;
		// Zero local position puts the copy's pivot exactly on the slot's origin, and moving or
		// scaling the slot later moves the block with it.
		clone1.transform.localPosition = new Vector3 (0, 0, 0);
		// Identity local rotation makes the copy's axes match the slot's, so the slot's
		// orientation decides which way the block faces. Example: a slot turned 90 degrees about Y
		// yields a block turned 90 degrees about Y, whatever rotation the prefab was saved with.
		clone1.transform.localRotation = Quaternion.identity;		
		
		// center1 uses gold1, gold3, gold1 on p1 to p3. center2 below repeats the same pattern
		// with its own slots, so editing one group leaves the other unchanged.
		GameObject clone2 = (GameObject)Instantiate (gold3);
		clone2.transform.parent = center1_gold_p2.transform;
		clone2.transform.localPosition = new Vector3 (0, 0, 0);
		clone2.transform.localRotation = Quaternion.identity;
		
		GameObject clone3 = (GameObject)Instantiate (gold1);
		clone3.transform.parent = center1_gold_p3.transform;
		clone3.transform.localPosition = new Vector3 (0, 0, 0);
		clone3.transform.localRotation = Quaternion.identity;
		
		// Stones fill the three stone slots of center1, each placed the same way as the gold
		// copies.
		GameObject clone4 = (GameObject)Instantiate (stone);
		clone4.transform.parent = center1_stone_p1.transform;
		clone4.transform.localPosition = new Vector3 (0, 0, 0);
		clone4.transform.localRotation = Quaternion.identity;
		
		GameObject clone5 = (GameObject)Instantiate (stone);
		clone5.transform.parent = center1_stone_p2.transform;
		clone5.transform.localPosition = new Vector3 (0, 0, 0);
		clone5.transform.localRotation = Quaternion.identity;
		
		GameObject clone6 = (GameObject)Instantiate (stone);
		clone6.transform.parent = center1_stone_p3.transform;
		clone6.transform.localPosition = new Vector3 (0, 0, 0);
		clone6.transform.localRotation = Quaternion.identity;
		
		// center2 matches center1: gold1, gold3, gold1, then three stones.
		GameObject clone7 = (GameObject)Instantiate (gold1);
		clone7.transform.parent = center2_gold_p1.transform;
		clone7.transform.localPosition = new Vector3 (0, 0, 0);
		clone7.transform.localRotation = Quaternion.identity;
		
		GameObject clone8 = (GameObject)Instantiate (gold3);
		clone8.transform.parent = center2_gold_p2.transform;
		clone8.transform.localPosition = new Vector3 (0, 0, 0);
		clone8.transform.localRotation = Quaternion.identity;
		
		GameObject clone9 = (GameObject)Instantiate (gold1);
		clone9.transform.parent = center2_gold_p3.transform;
		clone9.transform.localPosition = new Vector3 (0, 0, 0);
		clone9.transform.localRotation = Quaternion.identity;
		
		GameObject clone10 = (GameObject)Instantiate (stone);
		clone10.transform.parent = center2_stone_p1.transform;
		clone10.transform.localPosition = new Vector3 (0, 0, 0);
		clone10.transform.localRotation = Quaternion.identity;
		
		GameObject clone11 = (GameObject)Instantiate (stone);
		clone11.transform.parent = center2_stone_p2.transform;
		clone11.transform.localPosition = new Vector3 (0, 0, 0);
		clone11.transform.localRotation = Quaternion.identity;
		
		GameObject clone12 = (GameObject)Instantiate (stone);
		clone12.transform.parent = center2_stone_p3.transform;
		clone12.transform.localPosition = new Vector3 (0, 0, 0);
		clone12.transform.localRotation = Quaternion.identity;
		
		// From here to clone21 the localRotation step is absent, so these copies keep the world
		// rotation they had after Instantiate and their local rotation becomes whatever offset
		// preserves it. Example: under a slot turned 90 degrees about Y, a prefab saved unrotated
		// stays unrotated in the world, while a copy given identity local rotation would turn with
		// the slot.
		GameObject clone13 = (GameObject)Instantiate (gold4);
		clone13.transform.parent = center4_gold_p1.transform;
		clone13.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone14 = (GameObject)Instantiate (gold4);
		clone14.transform.parent = center4_gold_p2.transform;
		clone14.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone15 = (GameObject)Instantiate (gold4);
		clone15.transform.parent = center4_gold_p3.transform;
		clone15.transform.localPosition = new Vector3 (0, 0, 0);
		
		// center6 takes gold4, gold4, gold2, gold4, gold4, gold2 on p1 to p6, so p3 and p6 differ
		// from their neighbours.
		GameObject clone16 = (GameObject)Instantiate (gold4);
		clone16.transform.parent = center6_gold_p1.transform;
		clone16.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone17 = (GameObject)Instantiate (gold4);
		clone17.transform.parent = center6_gold_p2.transform;
		clone17.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone18 = (GameObject)Instantiate (gold2);
		clone18.transform.parent = center6_gold_p3.transform;
		clone18.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone19 = (GameObject)Instantiate (gold4);
		clone19.transform.parent = center6_gold_p4.transform;
		clone19.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone20 = (GameObject)Instantiate (gold4);
		clone20.transform.parent = center6_gold_p5.transform;
		clone20.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject clone21 = (GameObject)Instantiate (gold2);
		clone21.transform.parent = center6_gold_p6.transform;
		clone21.transform.localPosition = new Vector3 (0, 0, 0);
		
		// From here on every copy again gets an identity local rotation.
		GameObject clone22 = (GameObject)Instantiate (stone);
		clone22.transform.parent = default2_stone_p1.transform;
		clone22.transform.localPosition = new Vector3 (0, 0, 0);
		clone22.transform.localRotation = Quaternion.identity;
		
		// left1 and right1 use opposite gold prefabs, with gold2 on the left and gold3 on the
		// right; left2 and right2 swap them the other way.
		GameObject clone23 = (GameObject)Instantiate (gold2);
		clone23.transform.parent = left1_gold_p2.transform;
		clone23.transform.localPosition = new Vector3 (0, 0, 0);
		clone23.transform.localRotation = Quaternion.identity;
		
		GameObject clone24 = (GameObject)Instantiate (stone);
		clone24.transform.parent = left1_stone_p2.transform;
		clone24.transform.localPosition = new Vector3 (0, 0, 0);
		clone24.transform.localRotation = Quaternion.identity;
		
		GameObject clone25 = (GameObject)Instantiate (gold3);
		clone25.transform.parent = left2_gold_p2.transform;
		clone25.transform.localPosition = new Vector3 (0, 0, 0);
		clone25.transform.localRotation = Quaternion.identity;
		
		GameObject clone26 = (GameObject)Instantiate (stone);
		clone26.transform.parent = left2_stone_p2.transform;
		clone26.transform.localPosition = new Vector3 (0, 0, 0);
		clone26.transform.localRotation = Quaternion.identity;
		
		// left3 and right3 use the same sequence, gold2, gold2, gold3, then three stones, so the
		// two sides match.
		GameObject clone27 = (GameObject)Instantiate (gold2);
		clone27.transform.parent = left3_gold_p1.transform;
		clone27.transform.localPosition = new Vector3 (0, 0, 0);
		clone27.transform.localRotation = Quaternion.identity;
		
		GameObject clone28 = (GameObject)Instantiate (gold2);
		clone28.transform.parent = left3_gold_p2.transform;
		clone28.transform.localPosition = new Vector3 (0, 0, 0);
		clone28.transform.localRotation = Quaternion.identity;
		
		GameObject clone29 = (GameObject)Instantiate (gold3);
		clone29.transform.parent = left3_gold_p3.transform;
		clone29.transform.localPosition = new Vector3 (0, 0, 0);
		clone29.transform.localRotation = Quaternion.identity;
		
		GameObject clone30 = (GameObject)Instantiate (stone);
		clone30.transform.parent = left3_stone_p1.transform;
		clone30.transform.localPosition = new Vector3 (0, 0, 0);
		clone30.transform.localRotation = Quaternion.identity;
		
		GameObject clone31 = (GameObject)Instantiate (stone);
		clone31.transform.parent = left3_stone_p2.transform;
		clone31.transform.localPosition = new Vector3 (0, 0, 0);
		clone31.transform.localRotation = Quaternion.identity;
		
		GameObject clone32 = (GameObject)Instantiate (stone);
		clone32.transform.parent = left3_stone_p3.transform;
		clone32.transform.localPosition = new Vector3 (0, 0, 0);
		clone32.transform.localRotation = Quaternion.identity;
		
		GameObject clone33 = (GameObject)Instantiate (gold3);
		clone33.transform.parent = right1_gold_p2.transform;
		clone33.transform.localPosition = new Vector3 (0, 0, 0);
		clone33.transform.localRotation = Quaternion.identity;
		
		GameObject clone34 = (GameObject)Instantiate (stone);
		clone34.transform.parent = right1_stone_p2.transform;
		clone34.transform.localPosition = new Vector3 (0, 0, 0);
		clone34.transform.localRotation = Quaternion.identity;
		
		GameObject clone35 = (GameObject)Instantiate (gold2);
		clone35.transform.parent = right2_gold_p2.transform;
		clone35.transform.localPosition = new Vector3 (0, 0, 0);
		clone35.transform.localRotation = Quaternion.identity;
		
		GameObject clone36 = (GameObject)Instantiate (stone);
		clone36.transform.parent = right2_stone_p2.transform;
		clone36.transform.localPosition = new Vector3 (0, 0, 0);
		clone36.transform.localRotation = Quaternion.identity;
		
		GameObject clone37 = (GameObject)Instantiate (gold2);
		clone37.transform.parent = right3_gold_p1.transform;
		clone37.transform.localPosition = new Vector3 (0, 0, 0);
		clone37.transform.localRotation = Quaternion.identity;
		
		GameObject clone38 = (GameObject)Instantiate (gold2);
		clone38.transform.parent = right3_gold_p2.transform;
		clone38.transform.localPosition = new Vector3 (0, 0, 0);
		clone38.transform.localRotation = Quaternion.identity;
		
		GameObject clone39 = (GameObject)Instantiate (gold3);
		clone39.transform.parent = right3_gold_p3.transform;
		clone39.transform.localPosition = new Vector3 (0, 0, 0);
		clone39.transform.localRotation = Quaternion.identity;
		
		GameObject clone40 = (GameObject)Instantiate (stone);
		clone40.transform.parent = right3_stone_p1.transform;
		clone40.transform.localPosition = new Vector3 (0, 0, 0);
		clone40.transform.localRotation = Quaternion.identity;
		
		GameObject clone41 = (GameObject)Instantiate (stone);
		clone41.transform.parent = right3_stone_p2.transform;
		clone41.transform.localPosition = new Vector3 (0, 0, 0);
		clone41.transform.localRotation = Quaternion.identity;
		
		GameObject clone42 = (GameObject)Instantiate (stone);
		clone42.transform.parent = right3_stone_p3.transform;
		clone42.transform.localPosition = new Vector3 (0, 0, 0);
		clone42.transform.localRotation = Quaternion.identity;
		
		// under1 is gold2, gold3, gold3; under2 is gold2, gold2, gold3; under3 is gold4, gold2,
		// gold2. Each group then gets three stones.
		GameObject clone43 = (GameObject)Instantiate (gold2);
		clone43.transform.parent = under1_gold_p1.transform;
		clone43.transform.localPosition = new Vector3 (0, 0, 0);
		clone43.transform.localRotation = Quaternion.identity;
		
		GameObject clone44 = (GameObject)Instantiate (gold3);
		clone44.transform.parent = under1_gold_p2.transform;
		clone44.transform.localPosition = new Vector3 (0, 0, 0);
		clone44.transform.localRotation = Quaternion.identity;
		
		GameObject clone45 = (GameObject)Instantiate (gold3);
		clone45.transform.parent = under1_gold_p3.transform;
		clone45.transform.localPosition = new Vector3 (0, 0, 0);
		clone45.transform.localRotation = Quaternion.identity;
		
		GameObject clone46 = (GameObject)Instantiate (stone);
		clone46.transform.parent = under1_stone_p1.transform;
		clone46.transform.localPosition = new Vector3 (0, 0, 0);
		clone46.transform.localRotation = Quaternion.identity;
		
		GameObject clone47 = (GameObject)Instantiate (stone);
		clone47.transform.parent = under1_stone_p2.transform;
		clone47.transform.localPosition = new Vector3 (0, 0, 0);
		clone47.transform.localRotation = Quaternion.identity;
		
		GameObject clone48 = (GameObject)Instantiate (stone);
		clone48.transform.parent = under1_stone_p3.transform;
		clone48.transform.localPosition = new Vector3 (0, 0, 0);
		clone48.transform.localRotation = Quaternion.identity;
		
		GameObject clone49 = (GameObject)Instantiate (gold2);
		clone49.transform.parent = under2_gold_p1.transform;
		clone49.transform.localPosition = new Vector3 (0, 0, 0);
		clone49.transform.localRotation = Quaternion.identity;
		
		GameObject clone50 = (GameObject)Instantiate (gold2);
		clone50.transform.parent = under2_gold_p2.transform;
		clone50.transform.localPosition = new Vector3 (0, 0, 0);
		clone50.transform.localRotation = Quaternion.identity;
		
		GameObject clone51 = (GameObject)Instantiate (gold3);
		clone51.transform.parent = under2_gold_p3.transform;
		clone51.transform.localPosition = new Vector3 (0, 0, 0);
		clone51.transform.localRotation = Quaternion.identity;
		
		GameObject clone52 = (GameObject)Instantiate (stone);
		clone52.transform.parent = under2_stone_p1.transform;
		clone52.transform.localPosition = new Vector3 (0, 0, 0);
		clone52.transform.localRotation = Quaternion.identity;
		
		GameObject clone53 = (GameObject)Instantiate (stone);
		clone53.transform.parent = under2_stone_p2.transform;
		clone53.transform.localPosition = new Vector3 (0, 0, 0);
		clone53.transform.localRotation = Quaternion.identity;
		
		GameObject clone54 = (GameObject)Instantiate (stone);
		clone54.transform.parent = under2_stone_p3.transform;
		clone54.transform.localPosition = new Vector3 (0, 0, 0);
		clone54.transform.localRotation = Quaternion.identity;
		
		// under3_gold_p1 is one of two gold4 copies outside the center groups, and unlike those it
		// is squared to its slot.
		GameObject clone55 = (GameObject)Instantiate (gold4);
		clone55.transform.parent = under3_gold_p1.transform;
		clone55.transform.localPosition = new Vector3 (0, 0, 0);
		clone55.transform.localRotation = Quaternion.identity;
		
		GameObject clone56 = (GameObject)Instantiate (gold2);
		clone56.transform.parent = under3_gold_p2.transform;
		clone56.transform.localPosition = new Vector3 (0, 0, 0);
		clone56.transform.localRotation = Quaternion.identity;
		
		GameObject clone57 = (GameObject)Instantiate (gold2);
		clone57.transform.parent = under3_gold_p3.transform;
		clone57.transform.localPosition = new Vector3 (0, 0, 0);
		clone57.transform.localRotation = Quaternion.identity;
		
		GameObject clone58 = (GameObject)Instantiate (stone);
		clone58.transform.parent = under3_stone_p1.transform;
		clone58.transform.localPosition = new Vector3 (0, 0, 0);
		clone58.transform.localRotation = Quaternion.identity;
		
		GameObject clone59 = (GameObject)Instantiate (stone);
		clone59.transform.parent = under3_stone_p2.transform;
		clone59.transform.localPosition = new Vector3 (0, 0, 0);
		clone59.transform.localRotation = Quaternion.identity;
		
		GameObject clone60 = (GameObject)Instantiate (stone);
		clone60.transform.parent = under3_stone_p3.transform;
		clone60.transform.localPosition = new Vector3 (0, 0, 0);
		clone60.transform.localRotation = Quaternion.identity;
		
		// The up groups step through gold2, gold3 and gold4 for up1 to up3, each paired with one
		// stone.
		GameObject clone61 = (GameObject)Instantiate (gold2);
		clone61.transform.parent = up1_gold_p2.transform;
		clone61.transform.localPosition = new Vector3 (0, 0, 0);
		clone61.transform.localRotation = Quaternion.identity;
		
		GameObject clone62 = (GameObject)Instantiate (stone);
		clone62.transform.parent = up1_stone_p2.transform;
		clone62.transform.localPosition = new Vector3 (0, 0, 0);
		clone62.transform.localRotation = Quaternion.identity;
		
		GameObject clone63 = (GameObject)Instantiate (gold3);
		clone63.transform.parent = up2_gold_p2.transform;
		clone63.transform.localPosition = new Vector3 (0, 0, 0);
		clone63.transform.localRotation = Quaternion.identity;
		
		GameObject clone64 = (GameObject)Instantiate (stone);
		clone64.transform.parent = up2_stone_p2.transform;
		clone64.transform.localPosition = new Vector3 (0, 0, 0);
		clone64.transform.localRotation = Quaternion.identity;
		
		GameObject clone65 = (GameObject)Instantiate (gold4);
		clone65.transform.parent = up3_gold_p2.transform;
		clone65.transform.localPosition = new Vector3 (0, 0, 0);
		clone65.transform.localRotation = Quaternion.identity;
		
		// This is the last copy and Start ends after it; each block is held only in a local
		// variable, so nothing else in this class can reach it afterwards.
		GameObject clone66 = (GameObject)Instantiate (stone);
		clone66.transform.parent = up3_stone_p2.transform;
		clone66.transform.localPosition = new Vector3 (0, 0, 0);
		clone66.transform.localRotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
