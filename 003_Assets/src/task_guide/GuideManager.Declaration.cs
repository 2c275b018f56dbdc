namespace task_guide {

internal static partial class GuideManager {
}

}
