public interface TJGAInterface : TJInterface {
	void Event(TJGAParam param);
	void PageBegin(TJGAParam param);
	void PageEnd(TJGAParam param);
}
