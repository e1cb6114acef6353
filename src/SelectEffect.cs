/*
 * A selectable effect option. Writing isSelected scales it to 1.15 when true or 1 when false.
 * SelectThis marks it selected and passes it with effectName to the EnteranceBuilder among its
 * parents.
 */
using UnityEngine;

public class SelectEffect : MonoBehaviour {

    bool _isSelected = false;
    public string effectName;

    public bool isSelected
    {
        get
        {
            return _isSelected;
        }

        set
        {
            // Resizing happens only in this setter, not on direct writes to _isSelected.
            _isSelected = value;
            if (!_isSelected)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
            }
        }
    }



    public void SelectThis(){
        isSelected = true;
        GetComponentInParent<EnteranceBuilder>().SelectTheEffect(this.gameObject, effectName);
    }
}
