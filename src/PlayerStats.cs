/*
 * Holds maximum and current health and mana, with empty Start and Update.
 */
using UnityEngine;
public class PlayerStats : MonoBehaviour
{
		public int MaxHealth;
		public int CurHealth;
		public int MaxMana;
		public int CurMana;
	
		void Start ()
		{
	
		}
	
		void Update ()
		{
	
		}
}
