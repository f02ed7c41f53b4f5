using UnityEngine;

/// <summary>
/// Tron Trail
/// -Saves positions over time for trails
/// </summary>
class TronTrailSection
{
	public Vector3 point;			//Center of trail section
	/// <summary>
	/// Neither constructor sets upDir, so it stays zero unless the caller assigns it.
	/// </summary>
	public Vector3 upDir;
	public float time;		//Time remaining until these trails should dissapear

	public TronTrailSection(Vector3 p, float t)
	{
		point = p;
		time = t;
	}
	

	public TronTrailSection()
	{
	}

}
