// Label types of the activities (ActiveBase.label_type; 0 matches every type).
enum EM_ACTIVE_TYPE
{
    SUBLINE = 1, // value not fixed by the code
}
