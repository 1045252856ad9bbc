// A coroutine started on its own with IEnumerator.Start().
public interface ICoroutine {
}
