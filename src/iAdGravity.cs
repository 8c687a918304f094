 /// <summary>
 /// Banner placement values: TOP is set to 0, so BOTTOM follows as 1.
 /// </summary>
 public enum iAdGravity {
	TOP=0,    
	BOTTOM
}
