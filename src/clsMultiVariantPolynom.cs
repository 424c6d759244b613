/*
 * Represents polynomials in the letters a to z, parsed from text such as 3x2y-4z+1.5, with
 * addition, subtraction, multiplication, division by a single term, differentiation and
 * substitution of a number. A TermPartial holds one letter with its exponent. A PolynomTerm holds
 * a coefficient, a table of partials indexed by letter minus 97, and cached print strings.
 * MutliVariantPolynomial keeps its terms in a 1-based min-heap ordered by PolynomTerm.CompareTo,
 * and the terms made by parsing and by every operator pass through AddTerm, which merges like
 * terms and removes cancelled ones. ToString pops terms from a copy of the heap, so the printed
 * order follows CompareTo.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MultiVarPolyNomPrj {
    /// <summary>
    /// Shared limits. EPSILON is the tolerance within which coefficients and exponents count as
    /// zero, varCnt sizes each term's letter table, and MaxTermInPolynom is the default heap
    /// capacity.
    /// </summary>
    class Constants {
        static public double EPSILON = 0.000009;
        /// <summary>
        /// Letters index the table as ch - 97, so slots 0 to 25 hold a to z.
        /// </summary>
        static public byte varCnt = 28;
        static public int MaxTermInPolynom = 50000;
    }

    /// <summary>
    /// One letter raised to a power inside a term. A default partial, with pow 0 and a NUL letter,
    /// stands for an absent letter.
    /// </summary>
    class TermPartial {
        internal double pow;
        internal char ChVar;

        public TermPartial() {
            pow = 0;
            ChVar = '\0';
        }

        public TermPartial(double pw, char vv) {
            pow = pw;
            ChVar = Char.ToLower(vv);
        }

        /// <summary>
        /// Gives the letter only when its exponent differs from zero by more than EPSILON, so a
        /// cancelled letter prints nothing.
        /// </summary>
        public string VarToString() {
            string returnSTR = "";
            if (Math.Abs(pow) > Constants.EPSILON) {
                returnSTR = ChVar.ToString();
            }
            return returnSTR;
        }

        /// <summary>
        /// The letter followed by its exponent, with an exponent of 1 left out. For example, pow 2
        /// gives x2, pow 1 gives x, and a fractional pow such as 2.456 is rounded to two places and
        /// gives x2.46.
        /// </summary>
        public override string ToString() {
            string returnSTR = "";
            returnSTR += VarToString();
            if (pow != 1) {
                if (Math.Abs(pow) > Math.Floor(Math.Abs(pow)))
                    returnSTR += Math.Round(pow, 2);
                else
                    returnSTR += ((int)pow).ToString();
            }
            return returnSTR;
        }

        public TermPartial Clone() {
            TermPartial tp = new TermPartial(pow, ChVar);
            return tp;
        }

        /// <summary>
        /// Exact comparison of both letter and exponent, with no EPSILON tolerance.
        /// </summary>
        public bool IsEquall(TermPartial tp) {
            return IsEquall(tp.ChVar, tp.pow);
        }

        public bool IsEquall(char ch, double pw) {
            if (pow == pw && ChVar == ch)
                return true;
            else
                return false;
        }

        public TermPartial Mutiply(TermPartial tp) {
            return Mutiply(tp.ChVar, tp.pow);
        }

        /// <summary>
        /// Adds the exponents of the same letter, rounded to 5 places; for example, x2 times x3
        /// gives x5. A different letter, or a sum smaller than EPSILON in size, returns an empty
        /// partial with pow 0.
        /// </summary>
        public TermPartial Mutiply(char ch, double pw) {
            TermPartial returnTermPartial = new TermPartial();
            if (ch == ChVar && Math.Abs(pow + pw) >= Constants.EPSILON) {
                returnTermPartial.pow = Math.Round((pow + pw), 5);
                returnTermPartial.ChVar = ChVar;
            }
            return returnTermPartial;
        }
        public void InnerMutiply(char ch, double pw) {
            // Takes Mutiply's pow, so exponents that cancel give zero and the letter drops out.
            if (ch == ChVar) {
                pow = Mutiply(ch, pw).pow;
            } 
        }

        /// <summary>
        /// Uses the same zero test as VarToString.
        /// </summary>
        internal bool IsExist() {
            if (Math.Abs(pow) > Constants.EPSILON)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// A coefficient times a product of letters. termPartials has one slot per letter, while
    /// termVarString lists the present letters in alphabetical order and drives the loops in Clone,
    /// CompareTo and the operators. termString and CoefString cache the printed form and are
    /// refreshed by ReBuildStrings.
    /// </summary>
    class PolynomTerm {
        internal double coef;
        internal TermPartial[] termPartials;

        /// <summary>
        /// Letters present, such as xy. AddPartial sets it during parsing, and ReBuildStrings
        /// recomputes it.
        /// </summary>
        private string termVarString;
        /// <summary>
        /// Letters with their exponents, such as x2y. AddTerm's merge lookup compares this text, so
        /// two terms merge only when it is identical.
        /// </summary>
        private string termString;
        private string CoefString;

        public bool readyForDel;

        public PolynomTerm() {
            termPartials = new TermPartial[Constants.varCnt];
            readyForDel = false;
            termString = "";
            termVarString = "";
            CoefString = "";
        }
        /// <summary>
        /// Appends to CoefString, so the caller must clear it first, as ReBuildStrings does. A
        /// coefficient of 1 prints as "+" alone when letters follow it in termString, and a
        /// negative one carries its own sign from ToString.
        /// </summary>
        public void BuildCoefString() {
            if (Math.Abs(coef) > Constants.EPSILON) {
                if (coef > 0)
                    CoefString += "+";
                if (coef != 1 || termString == "") {
                    CoefString += coef.ToString();
                }
            }
        }
        /// <summary>
        /// Recomputes all three strings from the partials in slot order, which is alphabetical.
        /// Only letters whose exponent is above EPSILON are written, so a letter brought to zero by
        /// differentiation or evaluation disappears, and a zero coefficient leaves every string
        /// empty. For example, coef 3 with x pow 2 and y pow 1 gives termString x2y, termVarString
        /// xy and CoefString +3.
        /// </summary>
        public void ReBuildStrings() {
            termString = "";
            termVarString = "";
            CoefString = "";
            if (Math.Abs(coef) > Constants.EPSILON) {
                for (byte i = 0; i < Constants.varCnt; i++) {
                    if (termPartials[i] != null) {
                        if (termPartials[i].pow > Constants.EPSILON) {
                            termVarString += termPartials[i].VarToString();
                            termString += termPartials[i].ToString();
                        }
                    }
                }
                BuildCoefString();
            }
        }
        public string VarsToString() {
            return termVarString;
        }
        public override string ToString() {
            return CoefString + termString;
        }

        public string TermString {
            get { return termString; }
        }

        /// <summary>
        /// Records letter vv with exponent p while a term is parsed; vv must be a lowercase letter
        /// so that vv - 97 falls inside the table. A repeated letter adds to its exponent, so x2x3
        /// gives x5. A new letter is inserted into termVarString at its alphabetical place; for
        /// example, x inserted into ay gives axy. termString and CoefString stay stale until
        /// ReBuildStrings runs.
        /// </summary>
        internal void AddPartial(char vv, double p) {
            // Exponents are kept to 5 decimal places, as Mutiply does.
            p = Math.Round(p, 5);
            if (termVarString.Contains(vv)) {
                termPartials[vv-97].InnerMutiply(vv, p);
            } else {
                int i = 0;
                if (termVarString != "")
                    while(i < termVarString.Length){
                        if(termVarString[i] < vv)
                            i++;
                        else
                            break;
                    }
                if (i >= termVarString.Length)
                    termVarString += vv.ToString();
                else if (i == 0)
                    termVarString = vv.ToString() + termVarString;
                else
                    termVarString = termVarString.Substring(0, i) + vv.ToString() + termVarString.Substring(i, termVarString.Length - i);
                if (termPartials[vv - 97] == null)  
                    termPartials[vv - 97] = new TermPartial(p, vv);
                else
                    termPartials[vv - 97].pow = p;
            }
        }

        /// <summary>
        /// Divides the coefficients and subtracts t2's exponents from t1's; for example, 6x3y
        /// divided by 2x gives 3x2y. A letter found only in t2 is stored with a negative exponent,
        /// which ReBuildStrings leaves out of the text. Returns null when the rounded quotient is
        /// within EPSILON of zero.
        /// </summary>
        public static PolynomTerm operator /(PolynomTerm t1, PolynomTerm t2) {
            PolynomTerm retTerm = t1.Clone();
            retTerm.coef = Math.Round(retTerm.coef / t2.coef, 5);
            if (Math.Abs(retTerm.coef) > Constants.EPSILON) {
                foreach (char ch in t2.termVarString) {
                    if (retTerm.termVarString.Contains(ch)) {
                        retTerm.termPartials[ch - 97].InnerMutiply(ch, -t2.termPartials[ch - 97].pow);
                    } else {
                        retTerm.termPartials[ch - 97] = new TermPartial(-t2.termPartials[ch - 97].pow, ch);
                    }
                }
                retTerm.ReBuildStrings();
                return retTerm;
            }
            return null;
        }
        /// <summary>
        /// Multiplies the coefficients and adds the exponents letter by letter; for example, 2xy
        /// times 3x2 gives 6x3y. Returns null when the product coefficient is within EPSILON of
        /// zero, so callers can skip that term.
        /// </summary>
        public static PolynomTerm operator *(PolynomTerm t1, PolynomTerm t2) {
            PolynomTerm retTerm = t1.Clone();
            retTerm.coef = Math.Round(retTerm.coef * t2.coef, 5);
            if (Math.Abs(retTerm.coef) > Constants.EPSILON) {
                foreach (char ch in t2.termVarString) {
                    if (retTerm.termVarString.Contains(ch)) {
                        retTerm.termPartials[ch - 97].InnerMutiply(ch, t2.termPartials[ch - 97].pow);
                    } else {
                        retTerm.termPartials[ch - 97] = new TermPartial(t2.termPartials[ch - 97].pow, ch);
                    }
                }
                retTerm.ReBuildStrings();
                return retTerm;
            }
            return null;
        }

        /// <summary>
        /// Deep copy. Each present letter's partial is cloned, so exponent changes on the copy
        /// leave the original untouched.
        /// </summary>
        internal PolynomTerm Clone() {
            PolynomTerm retTp = new PolynomTerm();
            retTp.termPartials = new TermPartial[Constants.varCnt];
            foreach (char ch in termVarString) {
                retTp.termPartials[ch - 97] = termPartials[ch - 97].Clone();
            }
            retTp.termVarString = this.termVarString;
            retTp.termString = this.termString;
            retTp.CoefString = this.CoefString;
            retTp.coef = this.coef;
            return retTp;
        }
        /// <summary>
        /// Ordering for the heap. A constant term sorts after any term with letters. Otherwise the
        /// letter strings are compared with string.CompareTo, and equal letter strings compare
        /// exponents letter by letter, smaller first. So x comes before x2, and x2 before 5, which
        /// makes 3x2+x+5 print as x+3x2+5.
        /// </summary>
        internal int CompareTo(PolynomTerm polynomTerm) {
            if (this.termVarString != polynomTerm.termVarString) {
                // Without this check an empty letter string would compare before every other
                // string and constants would print first.
                if (termVarString == "")
                    return 1;
                else if (polynomTerm.termVarString == "")
                    return -1;
            }
            int cmpVal = this.termVarString.CompareTo(polynomTerm.termVarString);
            if (cmpVal > 0)
                return 1;
            else if (cmpVal < 0)
                return -1;
            else {
                foreach (char ch in termVarString) {
                    if (this.termPartials[ch - 97].pow > polynomTerm.termPartials[ch - 97].pow)
                        return 1;
                    else if (this.termPartials[ch - 97].pow < polynomTerm.termPartials[ch - 97].pow)
                        return -1;
                }

            }
            return 0;
        }
        /// <summary>
        /// Partial derivative by dCh: the coefficient is multiplied by the exponent and the
        /// exponent is reduced by one; for example, 3x2y differentiated by x gives 6xy. Returns
        /// null when the letter is absent, since the derivative is then zero, or when the new
        /// coefficient is within EPSILON of zero.
        /// </summary>
        internal PolynomTerm Drivate(char dCh) {
            PolynomTerm returnVal = this.Clone();
            if (returnVal.termVarString.Contains(dCh)) {
                returnVal.coef = Math.Round(returnVal.coef * returnVal.termPartials[dCh - 97].pow, 5);
                if (Math.Abs(returnVal.coef) > Constants.EPSILON) {

                    returnVal.termPartials[dCh - 97].pow = returnVal.termPartials[dCh - 97].pow - 1;
                    returnVal.ReBuildStrings();
                    return returnVal;
                }
            }
            return null;
        }
        /// <summary>
        /// Substitutes val for vch: the coefficient is multiplied by val raised to the letter's
        /// power, and that exponent is set to zero. For example, 2x2y with x = 3 gives 18y. A term
        /// without vch comes back as an unchanged copy, and null means the resulting coefficient is
        /// within EPSILON of zero.
        /// </summary>
        internal PolynomTerm Evaluate(char vch, double val) {
            PolynomTerm retTer = this.Clone();
            if (retTer.termVarString.Contains(vch)) {
                retTer.coef = Math.Round(retTer.coef * Math.Pow(val, retTer.termPartials[vch - 97].pow), 5);
                if (Math.Abs(retTer.coef) > Constants.EPSILON) {
                    retTer.termPartials[vch - 97].pow = 0;
                    retTer.ReBuildStrings();
                    return retTer;
                }
            } else
                return retTer;
            return null;
        }
    }

    /// <summary>
    /// Terms live in terms[1..cntTerm] as a binary min-heap under PolynomTerm.CompareTo, and slot 0
    /// is not used, which is why the array has maxT + 1 slots. Each operator returns a new
    /// polynomial and leaves both operands unchanged.
    /// </summary>
    class MutliVariantPolynomial {
        private PolynomTerm[] terms;
        private int cntTerm;
        private int maxTerm;

        /// <summary>
        /// A capacity of zero or less falls back to MaxTermInPolynom.
        /// </summary>
        public MutliVariantPolynomial(int maxT) {
            if (maxT <= 0)
                maxT = Constants.MaxTermInPolynom;
            terms = new PolynomTerm[maxT + 1];
            cntTerm = 0;
            maxTerm = maxT;
        }
        public MutliVariantPolynomial(string polyStr, int maxT) {
            if (maxT <= 0)
                maxT = Constants.MaxTermInPolynom;
            maxTerm = maxT;
            terms = new PolynomTerm[maxT + 1];
            cntTerm = 0;
            maxTerm = maxT;
            BuildPolynomFromString(polyStr);
        }
        /// <summary>
        /// True only when there is exactly one term, the only kind of divisor operator / accepts.
        /// An empty polynomial, which prints as 0, is not divideable.
        /// </summary>
        public bool Divideable() {
            if (cntTerm > 1 || cntTerm == 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Reads from index i up to the next lowercase letter or sign and moves i past what it
        /// read. With IsCoef, one leading sign is taken first, so -2.5xy yields -2.5. Without it, a
        /// sign stops the read at once, so an exponent in the text cannot carry a sign.
        /// </summary>
        private string readCoefPartial(string polyStr, ref int i,bool IsCoef) {
            string str = "";
            if (i < polyStr.Length) {
                if (IsCoef)
                    if (polyStr[i] == '+' || polyStr[i] == '-') {
                        str += polyStr[i];
                        i++;
                    }
                if(i < polyStr.Length)
                while ((polyStr[i] > 'z' || polyStr[i] < 'a') && polyStr[i] != '+' && polyStr[i] != '-') {
                    str += polyStr[i];
                    i++;
                    if (i >= polyStr.Length)
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Replaces the contents with the terms parsed from polyStr; for example, -x2y+4 gives the
        /// terms -x2y and 4. Each term is a coefficient, where a bare sign or nothing means 1,
        /// followed by letters, each with an optional exponent that defaults to 1; a + or - ends
        /// the term. Terms go through AddTerm, so repeats merge and x+x gives 2x.
        /// </summary>
        public void BuildPolynomFromString(string polyStr) {
            // Only the count is reset; the loops over terms stop at cntTerm, so old slots past it
            // are not read.
            cntTerm = 0;
            int i = 0;
            while (i < polyStr.Length) {
                // Shows a message box at capacity and keeps the terms parsed so far.
                if (cntTerm >= maxTerm) {
                    MessageBox.Show("حداکثر تعداد مجاز جملات برای این چند جمله ای کم می باشد لطفا آنرا افزایش دهید");
                    break;
                }
                string str = readCoefPartial(polyStr, ref i, true);
                if (str == "" || str == "-" || str == "+")
                    str = str + "1";
                double coef = Double.Parse(str);
                if (Math.Abs(coef) > Constants.EPSILON) {
                    PolynomTerm pTerm = new PolynomTerm();
                    pTerm.coef = coef;
                    if (i < polyStr.Length) {
                        do {
                            if (polyStr[i] != '+' && polyStr[i] != '-') {
                                char chVar = polyStr[i];
                                i++;
                                string strPow = readCoefPartial(polyStr, ref i, false);
                                if (strPow == "" || strPow == "+" || strPow == "-")
                                    strPow = strPow + "1";
                                pTerm.AddPartial(chVar, Double.Parse(strPow));
                            } if (i >= polyStr.Length)
                                break;
                        } while (polyStr[i] != '+' && polyStr[i] != '-') ;
                    }
                    pTerm.ReBuildStrings();
                    this.AddTerm(pTerm);
                }
            }
        }
        /// <summary>
        /// Copies p1 and adds a copy of each p2 term, so AddTerm merges like terms and removes any
        /// that cancel.
        /// </summary>
        public static MutliVariantPolynomial operator +(MutliVariantPolynomial p1, MutliVariantPolynomial p2) {
            MutliVariantPolynomial retPol = p1.Clone();
            for (int i = 1; i <= p2.cntTerm; i++) {
                PolynomTerm term = p2.terms[i].Clone();
                retPol.AddTerm(term);
            }
            return retPol;
        }

        internal MutliVariantPolynomial Drivate(char dCh) {
            MutliVariantPolynomial returnPol = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            for (int i = 1; i <= this.cntTerm; i++) {
                PolynomTerm tp = terms[i].Drivate(dCh);
                if (tp != null) {
                    returnPol.AddTerm(tp);
                }
            }
            return returnPol;
        }

        internal MutliVariantPolynomial Evaluate(char vch, double val) {
            MutliVariantPolynomial returnPol = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            for (int i = 1; i <= this.cntTerm; i++) {
                PolynomTerm tp = terms[i].Evaluate(vch, val);
                if (tp != null) {
                    returnPol.AddTerm(tp);
                }
            }
            return returnPol;
        }

        /// <summary>
        /// Divides every term of p1 by p2's single term; for example, 4x2+2x divided by 2x gives
        /// 2x+1. Returns null for any other divisor, which is why callers test Divideable first.
        /// </summary>
        public static MutliVariantPolynomial operator /(MutliVariantPolynomial p1, MutliVariantPolynomial p2) {
            MutliVariantPolynomial retPol = null;
            if (p2.Divideable()) {
                retPol = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
                for (int i = 1; i <= p1.cntTerm; i++) {
                    PolynomTerm term = p1.terms[i] / p2.terms[1];
                    if (term != null) {
                        retPol.AddTerm(term);
                    }
                }
                return retPol;
            }
            return null;
        }

        /// <summary>
        /// Multiplies every pair of terms and merges the products. For (x+1)(x-1) the products are
        /// x2, -x, x and -1; the x terms cancel, giving x2-1.
        /// </summary>
        public static MutliVariantPolynomial operator *(MutliVariantPolynomial p1, MutliVariantPolynomial p2) {
            MutliVariantPolynomial retPol = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            for (int i = 1; i <= p1.cntTerm; i++) {
                for (int j = 1; j <= p2.cntTerm; j++) {
                    PolynomTerm term = p1.terms[i] * p2.terms[j];
                    if (term != null) {
                        retPol.AddTerm(term);
                    }
                }
            }
            return retPol;
        }

        /// <summary>
        /// Works like + but negates each copied p2 term's coefficient and rebuilds its strings, so
        /// the sign in CoefString matches the new value.
        /// </summary>
        public static MutliVariantPolynomial operator -(MutliVariantPolynomial p1, MutliVariantPolynomial p2) {
            MutliVariantPolynomial retPol = p1.Clone();
            for (int i = 1; i <= p2.cntTerm; i++) {
                PolynomTerm term = p2.terms[i].Clone();
                term.coef *= -1;
                term.ReBuildStrings();
                retPol.AddTerm(term);
            }
            return retPol;
        }

        /// <summary>
        /// Copies each live term into a new heap with the same capacity, so the result shares no
        /// terms with this polynomial.
        /// </summary>
        public MutliVariantPolynomial Clone() {
            MutliVariantPolynomial retPol = new MutliVariantPolynomial(maxTerm);
            for (int i = 1; i <= this.cntTerm; i++) {
                retPol.terms[i] = this.terms[i].Clone();
            }
            retPol.cntTerm = this.cntTerm;
            return retPol;
        }

        /// <summary>
        /// Merges pt into an existing term with identical TermString, or else inserts a copy into
        /// the heap. If the merged coefficient falls to within EPSILON of zero, that term is
        /// deleted from the heap. A pt whose own coefficient is within EPSILON of zero is dropped.
        /// </summary>
        private void AddTerm(PolynomTerm pt) {
            if (Math.Abs(pt.coef) > Constants.EPSILON) {
                int index = FindTerm(pt.TermString, pt.VarsToString());
                if (index >= 0) {
                    // The coefficient changes in place. CompareTo never reads coefficients, so the
                    // heap order still holds.
                    terms[index].coef += pt.coef;
                    if(Math.Abs(terms[index].coef) <= Constants.EPSILON){
                        PolynomTerm d = null;
                        this.DeleteTerm(ref d, index);
                    }
                    terms[index].ReBuildStrings();
                } else {
                    this.InsertTerm(pt);
                }
            }
        }

        private bool IsFull() {
            if (cntTerm == maxTerm)
                return true;
            else
                return false;
        }
        private bool IsEmpty() {
            if (cntTerm == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sifts the new term up toward the root.
        /// </summary>
        private bool InsertTerm(PolynomTerm x) {
            // A full heap returns false without storing the term.
            if (cntTerm == maxTerm) {
                return false;
            } else {
                cntTerm++;
                int newC = cntTerm;
                // A copy goes into the new last slot and is swapped with its parent while it
                // compares smaller. For example, inserting x into a heap that holds only x2 moves
                // x to slot 1.
                terms[cntTerm] = x.Clone();
                while (true) {
                    if (newC == 1)
                        break;
                    if (terms[newC].CompareTo(terms[newC / 2]) < 0) {
                        PolynomTerm temp = terms[newC];
                        terms[newC] = terms[newC / 2];
                        terms[newC / 2] = temp;
                        newC = newC / 2;
                    } else
                        break;
                }
                // newC now marks the term's final slot; a fresh copy is stored there.
                terms[newC] = x.Clone();
                return true;
            }
        }
        /// <summary>
        /// Removes the term at index by sifting the last element from that slot up toward the root
        /// while it is smaller than the parent, else down into the smaller-child path. The removed
        /// term is returned in x.
        /// </summary>
        private bool DeleteTerm(ref PolynomTerm x, int index) {
            if (cntTerm == 0) {
                return false;
            } else {
                x = terms[index];
                int parent, child;
                // The last term fills the hole, and the count drops first, so the loops below
                // treat the old last slot as outside the heap.
                PolynomTerm lastTerm = terms[cntTerm];
                --cntTerm;
                parent = index;
                child = index * 2;
                while (parent > 1 && lastTerm.CompareTo(terms[parent / 2]) < 0) {
                    terms[parent] = terms[parent / 2];
                    parent /= 2;
                }
                while (child <= cntTerm) {
                    if (child < cntTerm)
                        if (terms[child].CompareTo(terms[child + 1]) > 0)
                            ++child;
                    if (lastTerm.CompareTo(terms[child]) > 0) {
                        terms[parent] = terms[child].Clone();
                        parent = child;
                        child *= 2;
                    } else {
                        break;
                    }
                }
                terms[parent] = lastTerm.Clone();
                return true;
            }
        }

        /// <summary>
        /// Linear scan for the term whose text is exactly tStr, returning its 1-based slot or -1;
        /// only tStr takes part in the match. A constant has empty text, so it matches any other
        /// constant and all constants merge into one.
        /// </summary>
        private int FindTerm(string tStr, string vString) {
            for (int i = 1; i <= cntTerm; i++) {
                if (terms[i].TermString == tStr) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Pops every term from a copy, so this polynomial is unchanged and the terms come out in
        /// CompareTo order. The first term's leading + is dropped, and an empty polynomial prints
        /// as 0. For example, the terms 2x and -5 print as 2x-5.
        /// </summary>
        public override string ToString() {
            string retStr = "";
            MutliVariantPolynomial polClone = this.Clone();
            while (polClone.cntTerm > 0) {
                PolynomTerm t = null;
                polClone.DeleteTerm(ref t, 1);
                if (retStr == "") {
                    string str = t.ToString();
                    if (str.Length > 0)
                        if (str[0] == '+')
                            str = str.Substring(1, str.Length - 1);
                    retStr += str;
                } else {
                    retStr += t.ToString();
                }
            }
            if (retStr == "")
                retStr = "0";
            return retStr;
        }

    }
}
