public class TJAPPParam {
	public string msg;
	public string id;
}
