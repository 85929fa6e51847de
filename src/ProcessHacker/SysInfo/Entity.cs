/*
 * Holds one entry as plain mutable fields: a string key, three ints, three floats and a Channel
 * reference. Section keeps these in its Entries array, and Marker points at one through Target.
 * Nothing is validated, so Key and Effect start null and the numbers start at zero.
 */
using System;

public class Entity
{
      private string key;
      public string Key 
      {
         get { return key; }
         set { key = value; }
      }
   private int slot;
      public int Slot 
      {
         get { return slot; }
         set { slot = value; }
      }
   private int flags;
      public int Flags 
      {
         get { return flags; }
         set { flags = value; }
      }
   private int tier;
      public int Tier 
      {
         get { return tier; }
         set { tier = value; }
      }
   private float weight;
      public float Weight 
      {
         get { return weight; }
         set { weight = value; }
      }
   private float power;
      public float Power 
      {
         get { return power; }
         set { power = value; }
      }
   private float duration;
      public float Duration 
      {
         get { return duration; }
         set { duration = value; }
      }
   private Channel effect;
      public Channel Effect 
      {
         get { return effect; }
         set { effect = value; }
      }
   

}
