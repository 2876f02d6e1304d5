/// <summary>
/// The current dog's trick list: one UIDogsActionItem row a trick, with no note row.
/// </summary>
public class DogsActionShelfList : FisrtNoteShelf<UIDogsActionItem, DogsActionInfo>
{
}
