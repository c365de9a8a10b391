// Stand-in of the outside touch-controls package (CN controls): a button is a control whose press
// is all that matters.
public class CNButton : CNAbstractController
{
}
