/*
 * Holds an integer grid cell (x, y) and compares two cells by their coordinates rather than by
 * reference.
 */
using UnityEngine;

public class IndexPoint  {
	public int x,y;

	public IndexPoint(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
	public Vector2 ToVector2(){
		return new Vector2(x,y);
	}
	public Vector2 ToVector3(){
		return new Vector3(x,y,0);
	}
	public bool Compare(IndexPoint point){
		return x == point.x && y == point.y;
	}
}
