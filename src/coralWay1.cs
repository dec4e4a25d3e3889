/*
 * When the attached object collides with something tagged Level, its parent's name decides which
 * Rigidbody2D constraints are lifted. Names are split on '-': a four-part name frees only the
 * parent. A three-part name is read as group letter, row and column, and frees matching siblings
 * of the parent under the grandparent. Within the same letter group, siblings whose row is at
 * least the hit row are freed, except for D-1-1 and D-1-2, which compare the column. Other part
 * counts, and combinations not listed, change nothing.
 */
using UnityEngine;

public class coralWay1 : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // There is no once-only flag, so every Level collision repeats the scan, which only sets
        // constraints to None again.
        if (collision.gameObject.tag == "Level")
        {

            // A-1-0        A-2-0          A-3-0    B-1-0       B-2-0    C-1-0     D-1-0     D-1-1      D-2-0       D-3-0     D-4-0         D-5-0      D-1-2          E-1-0        F-1-0
            if (this.transform.parent.name.Split('-').Length ==4)
            {
                // A four-part name, such as "A-1-0-0", releases just this piece's parent and none
                // of its siblings.
                transform.parent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

            }
            else if(this.transform.parent.name.Split('-').Length == 3)
            {
                // Walks every child of the grandparent, the hit piece's parent included, so the
                // piece that was hit is released along with the later rows. Each test splits the
                // names again on every pass.
                for (int a = 0; a < this.transform.parent.parent.childCount; a++)
                {

                    // Only siblings whose first part equals the hit group's letter are checked.
                    // For group A, a hit on row 1, 2 or 3 with column 0 frees siblings whose row
                    // is at least that number. Hitting A-2-0 with siblings A-1-0, A-2-0 and A-3-0
                    // leaves A-1-0 fixed and frees A-2-0 and A-3-0.
                    if (this.transform.parent.name.Split('-')[0] == "A" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "A")
                    {
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            // Every sibling in the group needs a numeric second part. A sibling
                            // named just "A" gives Split no index 1, and "A-x-0" makes int.Parse
                            // throw; either way the remaining siblings are not reached.
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "2" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 2)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "3" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 3)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }

                    }
                    // Group B handles only rows 1 and 2 with column 0, so a hit on B-3-0 frees
                    // nothing here.
                    if (this.transform.parent.name.Split('-')[0] == "B" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "B")
                    {
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "2" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 2)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }

                    }
                    // Groups C, E and F handle only row 1 with column 0, which frees every sibling
                    // of that group with row 1 or more.
                    if (this.transform.parent.name.Split('-')[0] == "C" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "C")
                    {
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }

                    }
                    if (this.transform.parent.name.Split('-')[0] == "D" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "D")
                    {
                        // D-1-0 frees every D sibling with no row test, so D-1-1, D-1-2 and all
                        // higher rows are released at once.
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                        }
                        else if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "1")
                        {
                            // D-1-1 compares the third part instead. With siblings D-1-0, D-1-1,
                            // D-1-2 and D-2-0, it frees D-1-1 and D-1-2 and leaves D-1-0 and D-2-0
                            // fixed, because their column is 0.
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[2]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "2" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            // Rows 2 to 5 with column 0 use the row test as in group A, so D-3-0
                            // frees D-3-0, D-4-0 and D-5-0 but not D-2-0 or any D-1 piece.
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 2)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "3" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 3)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "4" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 4)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "5" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 5)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;


                            }
                        }
                        else if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "2")
                        {
                            // D-1-2 frees only D siblings whose third part is 2 or more, so D-1-0
                            // and D-1-1 stay fixed. For this branch and D-1-1, every D sibling
                            // needs a third part that parses as a number, or the scan throws.
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[2]) >= 2)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }
                    }
                    if (this.transform.parent.name.Split('-')[0] == "E" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "E")
                    {
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }

                    }
                    if (this.transform.parent.name.Split('-')[0] == "F" && this.transform.parent.parent.GetChild(a).name.Split('-')[0] == "F")
                    {
                        if (this.transform.parent.name.Split('-')[1] == "1" && this.transform.parent.name.Split('-')[2] == "0")
                        {
                            if (int.Parse(this.transform.parent.parent.GetChild(a).name.Split('-')[1]) >= 1)
                            {
                                this.transform.parent.parent.GetChild(a).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

                            }
                        }

                    }
                }
            }
 
        }
    }
 
}
