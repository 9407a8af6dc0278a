/*
 * At start, finds the DB component and has it GET the URL built from Account and gameAbbrev,
 * keeping the pending WWW in results.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour {

	private DB db;
	public WWW results;

	public string gameAbbrev = string.Empty;
	public string Account = string.Empty;

	void Start()
	{
		db= GameObject.Find("DB").GetComponentInChildren<DB>();
		results = db.GET ("http://www.adsettings.example/getdata/"+Account+".php?ID="+gameAbbrev);
	}

	
}
