/*
 * Holds inspector-assigned materials, objects and prefab arrays, three Resources path prefixes and
 * two int-keyed maps from Renderer to material arrays. Its only behaviour here is registering
 * itself as _gameManager._buidManager in Start, which exposes it through that field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BuildManager : define
{
	[Serializable]
	public struct FloorAShellItem
	{
		public GameObject prefab;
	}

	public Material OpacticyMaterial;
	public Material VisibleMaterial;
	public GameObject BornTrans;
	public GameObject ABMode;
	public GameObject ABModeOpactiy;

	public FloorAShellItem[] shellAList;
	public FloorAShellItem[] shellOpactiyList;

	private GameObject[] incisionObjs;
	private List<GameObject> opacityCreatList = new List<GameObject>();

	private string floorPrefabPath = "Prefabs/Floors/FloorArc_";
	private string floorStrPrefabPath = "Prefabs/Floors/FloorStr_";
	private string floorOpactiyPrefabPath = "Prefabs/Floors/AlphaFloor_";

	//存储GameObject和它的Material
	private Dictionary<int, Dictionary<Renderer, Material[]>> OriginalMaterials = new Dictionary<int, Dictionary<Renderer, Material[]>>();
	/// <summary>
	/// Same shape as OriginalMaterials: each int key maps a Renderer to its material array.
	/// </summary>
	private Dictionary<int, Dictionary<Renderer, Material[]>> VisibleObjs = new Dictionary<int, Dictionary<Renderer, Material[]>>();
	private List<Material> DiscardMater = new List<Material>();

	void Start ()
	{
		// Start runs once, so the registration replaces any earlier value of that field.
		_gameManager._buidManager = this;
	}
}
