/*
 * While isstart is set, one gizmo pass in edit mode places wantBothNum+1 copies of obj along Z,
 * obj2objDistance apart, then clears isstart.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Autobothobjinsence : MonoBehaviour {

	public GameObject  obj;
	public int wantBothNum;
	public float obj2objDistance;
	public bool isstart;

	private void OnDrawGizmos()
	{
		if(isstart)
		{
			for(int i=0;i<=wantBothNum;i++)
			{
				Instantiate(obj,new Vector3(0,0,obj2objDistance * i),Quaternion.identity);
				if(i == wantBothNum)
				{
					isstart = false;
					return;
				}

			}
		}
	}

}
