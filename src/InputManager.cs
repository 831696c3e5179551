/*
 * Static wrappers over Unity's legacy Input read one joystick: axis 3 is split into a positive
 * half for steering right and a negative half for left, held buttons give throttle and brake, and
 * presses seen only in the frame a button goes down drive menu, pause, power-up and camera
 * switching.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	//retorna positivo para ir a la derecha
	public static float Derecha(){
		
		if(Input.GetAxisRaw("Axis 3")>0){
			return Input.GetAxisRaw("Axis 3");
		}else{
			return 0;
		}
		
	}
	//retorna negativo para ir a la izquierda
	public static float Izquierda(){
		
		if(Input.GetAxisRaw("Axis 3")<0){
			return  Input.GetAxisRaw("Axis 3");
		}else{
			return 0;
		}
		
	}
	public static float Gas(){
		
		if(Input.GetKey("joystick button 0")){
			return 1;
		}else{
			return 0;
		}
		
	}
	public static float Freno(){
		
		if(Input.GetKey("joystick button 1")){
			// Brake is -1 so that Gas() plus Freno() gives 1, 0 or -1.
			return -1;
		}else{
			return 0;
		}
		
	}
	
	public static float Derecha_Menu(){
		
		if(Input.GetKeyDown("joystick button 5")){
			return 1;
		}else{
			return 0;
		}
		
	}
	public static float Izquierda_Menu(){
		
		if(Input.GetKeyDown("joystick button 4")){
			return 1;
		}else{
			return 0;
		}
		
	}
	
	public static float Aceptar(){
		
		// Button 0 also feeds Gas, but GetKeyDown is true only on the press frame.
		if(Input.GetKeyDown("joystick button 0")){
			return 1;
		}else{
			return 0;
		}
		
	}
	public static float Cancelar(){
		
		if(Input.GetKeyDown("joystick button 1")){
			return 1;
		}else{
			return 0;
		}
		
	}
	
	public static float Pausa(){
		
		if(Input.GetKeyDown("joystick button 7")){
			return 1;
		}else{
			return 0;
		}
		
	}
	
	public static float PowerUp(){
		
		if(Input.GetKeyDown("joystick button 2")){
			return 1;
		}else{
			return 0;
		}
		
	}
	
	public static bool CambioDeCamara(){
		
		if(Input.GetKeyDown("joystick button 6")){
			return true;
		}else{
			return false;
		}
		
	}
	
	
}
