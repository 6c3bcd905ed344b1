public interface TJInterface {
}
