public class TJGAParam {
	public string id;
}
