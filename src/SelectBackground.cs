/*
 * A selectable background option. Writing isSelected scales it to 1.15 when true or back to 1 when
 * false. SelectThis marks it selected and reports it, with backgroundName, to the EnteranceBuilder
 * among its parents.
 */
using UnityEngine;

public class SelectBackground : MonoBehaviour {

    bool _isSelected = false;

    public string backgroundName;

    public bool isSelected{
        
        get{

            return _isSelected;
        }

        set {
            // The scale is changed only here, so writes to _isSelected alone leave the size as it
            // was.
            _isSelected = value;
            if (!_isSelected) {
                transform.localScale = new Vector3 (1, 1, 1);
            } else {
                transform.localScale = new Vector3 (1.15f, 1.15f, 1.15f);
            }
        }
    }

    public void SelectThis(){
        isSelected = true;
        GetComponentInParent<EnteranceBuilder>().SelectTheBackground(this.gameObject, backgroundName);
    }
}
