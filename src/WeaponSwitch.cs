using UnityEngine;

public class WeaponSwitch : MonoBehaviour {
public Texture2D TextureSmena;// текстура  вызванивания выбора оружия
public Rect SwitchRect;// кординаты
public GameObject WeaponOne;//оружие 1
public GameObject WeaponTwo;// оружие 2
bool onoff;// ключ перехода
public int WeaponIndex = 1; //переменная очерёдности

void Update () { // стартует активестку 1 оружия
 // The wrap runs in Update before use, so the 3 set by OnGUI becomes 1, giving the cycle 1, 2, 1.
 if(WeaponIndex > 2){WeaponIndex = 1;}
// onoff limits the switch to one pass per click instead of every frame.
if(onoff){ // если возврат труе пережаём инвентарь
	if(WeaponIndex == 1){ 
		WeaponOne.SetActive(true);
		WeaponTwo.SetActive(false);
		onoff = false;
		}
	if(WeaponIndex == 2){
		WeaponOne.SetActive(false);
		WeaponTwo.SetActive(true);
		onoff = false;
		}
	}

}

void OnGUI () {
// Dividing also divides alpha: (0,0,1,1)/30 is about (0,0,0.033,0.033), a nearly transparent tint.
GUI.backgroundColor = Color.blue / 30;// цвет прозрачности
if(GUI.Button(SwitchRect, TextureSmena))// текстура для перключения оружия
	{
	WeaponIndex=WeaponIndex + 1;
	onoff = true; // переключаем всё на труе
	}
}
}
