using UnityEngine;

public class RankData : MonoBehaviour
{
	public int id;
	public string RankTitle;
	public Sprite RankSymbol;

	public RankData()
	{
	}

	/// <summary>
	/// Constructor sets the fields directly; Unity does not call it for components added in the
	/// scene.
	/// </summary>
	public RankData(int iD, string title, Sprite icon){
		id = iD;
		RankTitle = title; 
		RankSymbol = icon;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
