using UnityEngine; 

//Use for building mesh at the end and notifying other scripts
//that the mesh is done and ready to be used safely and accurately
public delegate void OnEndCallback();
