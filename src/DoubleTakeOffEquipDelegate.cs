/*
 * A singleton that holds one optional callback for each equipment slot: weapon, helmet, shoulder,
 * armor, shoes, necklace, ring and amulet. Each public method calls the callback for its slot, so
 * a caller can raise a slot event without knowing who listens. Listeners attach themselves through
 * the public delegate fields. If nothing is attached, the call does nothing.
 */
using UnityEngine;

public class DoubleTakeOffEquipDelegate : UnitySingleton<DoubleTakeOffEquipDelegate>
{
    public delegate void DelegateVoid();

    /// <summary>
    /// These fields are public, so assigning with `=` replaces every existing subscriber, while
    /// `+=` and `-=` add or remove only one.
    /// </summary>
    public DelegateVoid DelegateDoubleWeapon;
    public DelegateVoid DelegateDoubleHelmet;
    public DelegateVoid DelegateDoubleShoulder;
    public DelegateVoid DelegateDoubleArmor;
    public DelegateVoid DelegateDoubleShoes;
    public DelegateVoid DelegateDoubleNecklace;
    public DelegateVoid DelegateDoubleRing;
    public DelegateVoid DelegateDoubleAmulet;

    /// <summary>
    /// The null check turns a call with no subscriber into a no-op. An exception thrown by any
    /// subscriber reaches the caller and stops the remaining handlers in the chain.
    /// </summary>
    public void DoubleWeapon()
    {
        if (DelegateDoubleWeapon != null)
        {
            DelegateDoubleWeapon();
        }
    }


    public void DoubleHelmet()
    {
        if (DelegateDoubleHelmet != null)
        {
            DelegateDoubleHelmet();
        }
    }

    public void DoubleShoulder()
    {
        if (DelegateDoubleShoulder != null)
        {
            DelegateDoubleShoulder();
        }
    }

    public void DoubleArmor()
    {
        if (DelegateDoubleArmor != null)
        {
            DelegateDoubleArmor();
        }
    }

    public void DoUbleShoes()
    {
        if (DelegateDoubleShoes != null)
        {
            DelegateDoubleShoes();
        }
    }

    public void DoubleNecklace()
    {
        if (DelegateDoubleNecklace != null)
        {
            DelegateDoubleNecklace();
        }
    }

    public void DoubleRing()
    {
        if (DelegateDoubleRing != null)
        {
            DelegateDoubleRing();
        }
    }

    public void DoubleAmulet()
    {
        if (DelegateDoubleAmulet != null)
        {
            DelegateDoubleAmulet();
        }
    }

}
