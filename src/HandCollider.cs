using UnityEngine;

/// <summary>
/// A hit box of a fighter (a child of its CharacterControl). A strike opens the boxes; they close
/// after one blow or when the strike's moment passes, so standing contact deals no hit.
/// </summary>
public class HandCollider : MonoBehaviour
{
    public static bool specialHit;

    void OnEnable()
    {
        CancelInvoke();
        Invoke("EndStrike", 0.3f);
    }

    void OnTriggerEnter(Collider other)
    {
        // A box of the same strike may already have landed the blow in this physics step.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        CharacterControl self = transform.parent.GetComponent<CharacterControl>();
        EnemyCharacter enemy = other.GetComponent<EnemyCharacter>();
        CharacterControl fighter = other.GetComponent<CharacterControl>();
        if (enemy != null)
        {
            enemy.GotHit(self.damage);
            specialHit = false;
        }
        else if (StaticVariables.multiPlayerGame && fighter != null && fighter != self)
        {
            fighter.GotHitMultiPlayer(!self.isMineControl);
        }
        else
        {
            return;
        }
        EndStrike();
    }

    void EndStrike()
    {
        foreach (HandCollider box in transform.parent.GetComponentsInChildren<HandCollider>())
        {
            box.gameObject.SetActive(false);
        }
    }
}
