/*
 * Declares an empty singleton; its protected constructor stops code outside the class hierarchy
 * from creating one with new.
 */
using UnityEngine;

public class BlockMover : Singleton<BlockMover> {
	protected BlockMover () {}
}
