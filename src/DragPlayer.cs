/*
 * Drags the object vertically while the left mouse button is held. Its x stays fixed at the value
 * read in Awake and its z is fixed at 2. The y follows the pointer's world position, kept between
 * the limitYDown and limitYUp markers.
 */
using UnityEngine;
using System.Collections;

public class DragPlayer : MonoBehaviour {
	public Transform limitYUp;//上边界限制Y值
	public Transform limitYDown;
	
	private Vector3 _vec3TargetScreenSpace;//2d屏幕空间
	private Vector3 _vec3TargetWorldSpace;//3d世界空间
	private Transform _trans;
	private Vector3 _vec3MouseScreenSpace;
	private Vector3 _lastvec3MouseScreenSapace;
	private float lockedX;//鼠标x轴死值
	public TouchType touchtype;//触屏类型
	
	private MoveDirection dir;//移动方向
	
	private void Awake(){
		_trans = transform;
		// The starting x is captured once, so every drag keeps the object on this vertical line.
		lockedX = _trans.position.x;
	}
	
	void Update () {
	}
	
	IEnumerator OnMouseDown(){
		switch (touchtype) {
		case TouchType.DRAG://触屏方式是拖动
			_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y);
			// Unity runs an IEnumerator OnMouseDown as a coroutine, so this loop re-reads the
			// pointer once per fixed step until the button is released.
			while(Input.GetMouseButton(0)){
				//2d转3d
				_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
				_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
				// Out-of-range pointers snap to the nearest bound, e.g. world y 5 with limitYUp at
				// 3 gives position (lockedX, 3, 2).
				if(_vec3TargetWorldSpace.y > limitYUp.position.y){//超过上限制
					_trans.position = new Vector3(lockedX,limitYUp.position.y,2);
					yield return new WaitForFixedUpdate();
				}else if(_vec3TargetWorldSpace.y < limitYDown.position.y){//低于下限制
					_trans.position = new Vector3(lockedX,limitYDown.position.y,2);
					yield return new WaitForFixedUpdate();
				}else{
					_vec3TargetWorldSpace = new Vector3(lockedX,_vec3TargetWorldSpace.y,2);
					_trans.position = _vec3TargetWorldSpace;
					yield return new WaitForFixedUpdate();
				}
				
			}
			break;
		// In joystick mode the pointer position is only recorded while the button is held; nothing
		// is moved here.
		case TouchType.ROCKER://触屏方式是摇杆
			while(Input.GetMouseButton(0)){
				_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y);
				yield return new WaitForFixedUpdate();
			}
			break;
		default:
			break;
		}
		
	}
}
