// Result of a subline stage (SceneModel.result; 0 while there is none).
enum EM_CONTENT_RESULT
{
    WIN = 1, // value not fixed by the code
    LOSE = 2, // value not fixed by the code
}
