/*
 * Gives subclasses typed access to TJInterface components on the same GameObject through
 * GetComponent.
 */
using UnityEngine;

public class TJAPI : TJComponent {
	public T GetInterface<T>() where T:class, TJInterface {
		return GetComponent<T> ();
	}
}
