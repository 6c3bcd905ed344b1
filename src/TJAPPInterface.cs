public interface TJAPPInterface : TJInterface {
	void ShowMessage(TJAPPParam param);
	void ReviewApp(TJAPPParam param);
}
