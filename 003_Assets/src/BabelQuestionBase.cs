/// <summary>
/// Holds one question with two answer choices, each carrying its own text, picture and qiyu id.
/// </summary>
public class BabelQuestionBase

    {
        public int id;
        public string question;
        public string answer_a;
        public string answer_b;
        public string pic_a;
        public string pic_b;
        public int qiyu_id_a;
        public int qiyu_id_b;
}
