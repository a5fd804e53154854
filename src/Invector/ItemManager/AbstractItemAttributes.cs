/*
 * Declares serializable data holders and typed UnityEvent subclasses for the item system: an item
 * reference carrying id, amount and optional attribute overrides, and an equip point that ties an
 * area, a handler and the currently equipped object and item together. The concrete event
 * subclasses give each generic UnityEvent signature a non-generic type that Unity can serialize
 * and show in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
namespace Invector.ItemManager
{
    [System.Serializable]
    public class ItemReference
    {
        public int id;
        public int amount;
        public List<vItemAttribute> attributes;
        public bool changeAttributes;
        public bool autoEquip = true;
        public ItemReference(int id)
        {
            this.id = id;
            // Repeats the field initializer so items built through this constructor also default
            // to auto-equipping.
            this.autoEquip = true;
        }
    }
    [System.Serializable]
    public class EquipPoint
    {
        [SerializeField]
        public string equipPointName;
        [HideInInspector]
        public vEquipArea area;
        /// <summary>
        /// Created inline so a new equip point never starts with null reference, handler or event.
        /// </summary>
        public EquipmentReference equipmentReference = new EquipmentReference();
        public vHandler handler = new vHandler();
        public OnInstantiateItemObjectEvent onInstantiateEquiment = new OnInstantiateItemObjectEvent();
    }
    /// <summary>
    /// Has no Serializable attribute, so Unity does not save it and the equipped state holds only
    /// at runtime.
    /// </summary>
    public class EquipmentReference
    {
        public GameObject equipedObject;
        public vItem item;
    }

    [System.Serializable]
    public class ApplyAttributeEvent
    {
        [SerializeField]
        public vItemAttributes attribute;
        [SerializeField]
        public OnApplyAttribute onApplyAttribute;
    }

    [System.Serializable]
    public class OnChangeEquipmentEvent : UnityEvent<vEquipArea, vItem>
    { }

    [System.Serializable]
    public class OnInstantiateItemObjectEvent : UnityEvent<GameObject>
    { }

    [System.Serializable]
    public class OnHandleItemEvent : UnityEvent<vItem>
    { }

    [System.Serializable]
    public class OnChangeItemAmount : UnityEvent<vItem, int>
    { }

    [System.Serializable]
    public class OnCollectItems : UnityEvent<GameObject>
    { }

    /// <summary>
    /// Its int argument is the value handed to listeners for the attribute.
    /// </summary>
    [System.Serializable]
    public class OnApplyAttribute : UnityEvent<int>
    { }
}
