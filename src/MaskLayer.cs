using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the open pop-ups: each is an instance of its prefab under this object, with its
/// UIAlertLayer Type and Param set as it opens.
/// </summary>
public class MaskLayer : define
{
    /// <summary>
    /// One prefab per alert kind, each with a UIAlertLayer whose Type names the kind.
    /// </summary>
    public GameObject[] alertPrefabs;
    /// <summary>
    /// Alert kind to its prefab.
    /// </summary>
    public Dictionary<kAlertTypes, GameObject> _prefabRelated = new Dictionary<kAlertTypes, GameObject>();
    private List<UIAlertLayer> alerts = new List<UIAlertLayer>();

    public new MaskLayer _maskLayer
    {
        get { return this; }
    }

    void Awake()
    {
        define._maskLayer = this;
        foreach (GameObject prefab in alertPrefabs)
        {
            _prefabRelated[prefab.GetComponent<UIAlertLayer>().Type] = prefab;
        }
    }

    /// <summary>
    /// Opens a new alert of this kind, even if one is already open.
    /// </summary>
    public void ShowAlert(kAlertTypes type, Hashtable param)
    {
        GameObject alert = Instantiate(_prefabRelated[type], transform);
        UIAlertLayer layer = alert.GetComponent<UIAlertLayer>();
        layer.Type = type;
        layer.Param = param;
        alert.SetActive(true);
        alerts.Add(layer);
    }

    /// <summary>
    /// Opens an alert of this kind unless one is already open.
    /// </summary>
    public void ShowOnlyAlert(kAlertTypes type, Hashtable param = null)
    {
        if (FindAlert(type) == null)
        {
            ShowAlert(type, param);
        }
    }

    public void RemoveOnlyAlert(kAlertTypes type)
    {
        UIAlertLayer layer = FindAlert(type);
        if (layer != null)
        {
            RemoveAlert(layer.gameObject);
        }
    }

    /// <summary>
    /// Closes every open alert except those of kind keep (none: all).
    /// </summary>
    public void CleanAlert(kAlertTypes keep)
    {
        foreach (UIAlertLayer layer in alerts.ToArray())
        {
            if (layer != null && layer.Type != keep)
            {
                RemoveAlert(layer.gameObject);
            }
        }
    }

    public void RemoveAlert(GameObject alert)
    {
        alerts.Remove(alert.GetComponent<UIAlertLayer>());
        Destroy(alert);
    }

    public void SetMaskActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    UIAlertLayer FindAlert(kAlertTypes type)
    {
        alerts.RemoveAll(layer => layer == null);
        foreach (UIAlertLayer layer in alerts)
        {
            if (layer.Type == type)
            {
                return layer;
            }
        }
        return null;
    }
}
