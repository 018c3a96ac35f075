/*
 * Advances a chain of nine stages as this object enters triggers tagged "p1" through "p9". Each
 * stage switches on its pN object and its pNN partner and switches off the partner of the stage
 * before, with inicio taking that place before p1. Earlier pN objects are never switched off here,
 * so they stay on. Entered in order, at most one of p11 to p88 is active at a time, and reaching
 * p9 leaves none of them on.
 */
using UnityEngine;

public class Conexiones : MonoBehaviour
{
    public GameObject p1;
    public GameObject p11;
    public GameObject inicio;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;
    public GameObject p6;
    public GameObject p7;
    public GameObject p8;
    public GameObject p9;
    public GameObject p22;
    public GameObject p33;
    public GameObject p44;
    public GameObject p55;
    public GameObject p66;
    public GameObject p77;
    public GameObject p88;

    /// <summary>
    /// Only the branch matching the other collider's tag runs; any other tag changes nothing. Every
    /// field that branch uses must be assigned, e.g. entering "p3" needs p3, p33 and p22.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "p1")
        {
            p1.gameObject.SetActive(true);
            p11.gameObject.SetActive(true);
            inicio.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p2")
        {
            p2.gameObject.SetActive(true);
            p22.gameObject.SetActive(true);
            p11.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p3")
        {
            p3.gameObject.SetActive(true);
            p33.gameObject.SetActive(true);
            p22.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p4")
        {
            p4.gameObject.SetActive(true);
            p44.gameObject.SetActive(true);
            p33.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p5")
        {
            p5.gameObject.SetActive(true);
            p55.gameObject.SetActive(true);
            p44.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p6")
        {
            p6.gameObject.SetActive(true);
            p66.gameObject.SetActive(true);
            p55.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p7")
        {
            p7.gameObject.SetActive(true);
            p77.gameObject.SetActive(true);
            p66.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "p8")
        {
            p8.gameObject.SetActive(true);
            p88.gameObject.SetActive(true);
            p77.gameObject.SetActive(false);
        }
        // The last stage has no partner of its own, so it only turns off p88.
        if (other.gameObject.tag == "p9")
        {
            p9.gameObject.SetActive(true);
            p88.gameObject.SetActive(false);
        }
    }
}
