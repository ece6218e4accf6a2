/*
 * Base for objects that a trigger acts on: doThis performs an action for an id, and undoThis
 * reverses it.
 */
using UnityEngine;

public abstract class DoSmthOnScr : MonoBehaviour
{
	abstract public void doThis (int id);

	abstract public void undoThis (int id);
}
