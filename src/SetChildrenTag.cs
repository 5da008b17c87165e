/*
 * On start, writes desiredTag onto this object and, through the recursive SetTag, onto every
 * descendant; a null or empty desiredTag leaves all tags as they were.
 */
using UnityEngine;

[System.Serializable]
public class SetChildrenTag : MonoBehaviour {
	public string desiredTag;
	public SetChildrenTag() {
	}
	public virtual void Start() {
		if (string.IsNullOrEmpty(desiredTag))
		    return;
		gameObject.tag = desiredTag;
		int i = 0;
		for (; i < transform.childCount; i += 1)
		    SetTag(transform.GetChild(i));
	}
	public virtual void SetTag(Transform t) {
		t.tag = desiredTag;
		int i = 0;
		for (; i < t.childCount; i += 1)
		    SetTag(t.GetChild(i));
	}
}
