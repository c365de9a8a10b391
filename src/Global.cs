/*
 * Holds one shared static flag, stats, which starts out false.
 */
using UnityEngine;


   public static class Global
   {
		public static bool stats = false;
   };
