/*
 * Ties an int index and a float radius and alpha to one Entity. Target holds a reference to that
 * Entity, so changes to it are seen through the marker.
 */
using System;

public class Marker
{
      private int index;
      public int Index 
      {
         get { return index; }
         set { index = value; }
      }
   private float radius;
      public float Radius 
      {
         get { return radius; }
         set { radius = value; }
      }
   private float alpha;
      public float Alpha 
      {
         get { return alpha; }
         set { alpha = value; }
      }
   private Entity target;
      public Entity Target 
      {
         get { return target; }
         set { target = value; }
      }
   

}
