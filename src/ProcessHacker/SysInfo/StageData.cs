/// <summary>
/// Describes one stage with naming strings, an integer rank, layer, size, lives and score, float
/// scale, speed and gravity, and a list of StageObject items. Each item has its own position, size,
/// rotation and opacity. The constructor starts Objects empty; every other field starts null or
/// zero until set.
/// </summary>
public class StageData
{
      private string name;
      public string Name 
      {
         get { return name; }
         set { name = value; }
      }
   private string label;
      public string Label 
      {
         get { return label; }
         set { label = value; }
      }
   private string tag;
      public string Tag 
      {
         get { return tag; }
         set { tag = value; }
      }
   private int rank;
      public int Rank 
      {
         get { return rank; }
         set { rank = value; }
      }
   private string scene;
      public string Scene 
      {
         get { return scene; }
         set { scene = value; }
      }
   private int layer;
      public int Layer 
      {
         get { return layer; }
         set { layer = value; }
      }
   /// <summary>
   /// The setter neither copies the array nor checks for null, so assigning null undoes the empty
   /// default set by the constructor.
   /// </summary>
   private StageData.StageObject[] objects;
      public StageData.StageObject[] Objects 
      {
         get { return objects; }
         set { objects = value; }
      }
   /// <summary>
   /// Count is a separate field and is not derived from Objects. Assigning three items to Objects
   /// leaves Count at whatever it held, 0 by default, so keeping the two equal is left to callers.
   /// </summary>
   private int count;
      public int Count 
      {
         get { return count; }
         set { count = value; }
      }
   private float scale;
      public float Scale 
      {
         get { return scale; }
         set { scale = value; }
      }
   /// <summary>
   /// Speed and Gravity are floats with no range check, so negative values are stored unchanged.
   /// </summary>
   private float speed;
      public float Speed 
      {
         get { return speed; }
         set { speed = value; }
      }
   private float gravity;
      public float Gravity 
      {
         get { return gravity; }
         set { gravity = value; }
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
   private string caption;
      public string Caption 
      {
         get { return caption; }
         set { caption = value; }
      }
   private string notes;
      public string Notes 
      {
         get { return notes; }
         set { notes = value; }
      }
   private int lives;
      public int Lives 
      {
         get { return lives; }
         set { lives = value; }
      }
   private int score;
      public int Score 
      {
         get { return score; }
         set { score = value; }
      }
   
   #region SubClasses
   public StageData()
   {
      this.Objects = new StageData.StageObject[0];
   }

   /// <summary>
   /// Holds one item placed on a stage. It has no constructor, so Kind starts null and X, Y,
   /// ObjWidth, ObjHeight, Rotation and Opacity all start at 0.
   /// </summary>
   public class StageObject
   {
      private string kind;
      public string Kind 
      {
         get { return kind; }
         set { kind = value; }
      }
   private float x;
      public float X 
      {
         get { return x; }
         set { x = value; }
      }
   private float y;
      public float Y 
      {
         get { return y; }
         set { y = value; }
      }
   private float objWidth;
      public float ObjWidth 
      {
         get { return objWidth; }
         set { objWidth = value; }
      }
   private float objHeight;
      public float ObjHeight 
      {
         get { return objHeight; }
         set { objHeight = value; }
      }
   /// <summary>
   /// Rotation has no unit or wrap rule here; a value of 370 stays 370 and is not reduced.
   /// </summary>
   private float rotation;
      public float Rotation 
      {
         get { return rotation; }
         set { rotation = value; }
      }
   private float opacity;
      public float Opacity 
      {
         get { return opacity; }
         set { opacity = value; }
      }
   
   }
   #endregion
}
