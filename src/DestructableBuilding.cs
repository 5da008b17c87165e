/*
 * Breaks an object apart: its children are detached, shown and made physical, then the object, or
 * its parent when it has one, is destroyed; with no children nothing happens.
 */
using UnityEngine;
using System;

[Serializable]
public partial class Destructable: MonoBehaviour {


    public virtual void Destruct(){
        if (transform.childCount > 0)
        {
            Transform child = null;
            // Counting down keeps indices valid, since clearing parent removes each child from
            // this transform's child list.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                child = transform.GetChild(i);
                child.parent = null;

                if (child.GetComponent<Renderer>() != null)
                    child.GetComponent<Renderer>().enabled = true;
                if (child.GetComponent<Rigidbody>() != null)
                    child.GetComponent<Rigidbody>().isKinematic = false;
                if (child.gameObject.GetComponent("TrainingDummyPartDestructor") == null)
                    child.gameObject.AddComponent<TrainingDummyPartDestructor>();

            }
            if (transform.parent != null)
                Destroy(transform.parent.gameObject);
            else Destroy(gameObject);

        }
    }
}
