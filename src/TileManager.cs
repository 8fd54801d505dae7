using UnityEngine;

/// <summary>
/// The places of kept dice on a play area: a row per roll of the round, in hundredths of world
/// units.
/// </summary>
public class TileManager : MonoBehaviour
{
	public Vector3 _vFirstTile = new Vector3(-250f, 5f, 150f);
	public float _fTileSize = 45f;

	public Vector3 GetPosWRTIndex(Vector2 index)
	{
		return new Vector3(_vFirstTile.x + index.x * _fTileSize, _vFirstTile.y, _vFirstTile.z - index.y * _fTileSize);
	}
}
