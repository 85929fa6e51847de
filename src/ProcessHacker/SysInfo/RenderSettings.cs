/// <summary>
/// Bundles output settings: a profile name, an integer size, float Scale and Gamma, and integer
/// counts and levels. No defaults are set, so fields start as null or zero.
/// </summary>
public class RenderSettings
{
      private string profile;
      public string Profile 
      {
         get { return profile; }
         set { profile = value; }
      }
   private int width;
      public int Width 
      {
         get { return width; }
         set { width = value; }
      }
   private int height;
      public int Height 
      {
         get { return height; }
         set { height = value; }
      }
   /// <summary>
   /// Scale and Gamma are floats with no range check, so 0, negative or NaN values are stored as
   /// given.
   /// </summary>
   private float scale;
      public float Scale 
      {
         get { return scale; }
         set { scale = value; }
      }
   private float gamma;
      public float Gamma 
      {
         get { return gamma; }
         set { gamma = value; }
      }
   private int quality;
      public int Quality 
      {
         get { return quality; }
         set { quality = value; }
      }
   private int samples;
      public int Samples 
      {
         get { return samples; }
         set { samples = value; }
      }
   /// <summary>
   /// Filter is a plain int, not an enum, so any value is accepted; what it means is decided by the
   /// code that reads it.
   /// </summary>
   private int filter;
      public int Filter 
      {
         get { return filter; }
         set { filter = value; }
      }
   private int layers;
      public int Layers 
      {
         get { return layers; }
         set { layers = value; }
      }
   private int budget;
      public int Budget 
      {
         get { return budget; }
         set { budget = value; }
      }
   

}
