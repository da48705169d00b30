/// <summary>
/// Content stream operators, in the order of c_gu's table; cn is any other keyword.
/// </summary>
internal enum c_gt
{
	/// <summary>&apos;</summary>
	a,
	/// <summary>&quot;</summary>
	b,
	/// <summary>b</summary>
	c,
	/// <summary>B</summary>
	d,
	/// <summary>b*</summary>
	e,
	/// <summary>B*</summary>
	f,
	/// <summary>BDC</summary>
	g,
	/// <summary>BI</summary>
	h,
	/// <summary>BT</summary>
	i,
	/// <summary>c</summary>
	j,
	/// <summary>cm</summary>
	k,
	/// <summary>cs</summary>
	l,
	/// <summary>CS</summary>
	m,
	/// <summary>d</summary>
	n,
	/// <summary>Do</summary>
	o,
	/// <summary>EI</summary>
	p,
	/// <summary>EMC</summary>
	q,
	/// <summary>ET</summary>
	r,
	/// <summary>f</summary>
	s,
	/// <summary>F</summary>
	t,
	/// <summary>f*</summary>
	u,
	/// <summary>g</summary>
	v,
	/// <summary>G</summary>
	w,
	/// <summary>gs</summary>
	x,
	/// <summary>h</summary>
	y,
	/// <summary>i</summary>
	z,
	/// <summary>ID</summary>
	ba,
	/// <summary>j</summary>
	bb,
	/// <summary>J</summary>
	bc,
	/// <summary>k</summary>
	bd,
	/// <summary>K</summary>
	be,
	/// <summary>l</summary>
	bf,
	/// <summary>m</summary>
	bg,
	/// <summary>M</summary>
	bh,
	/// <summary>n</summary>
	bi,
	/// <summary>q</summary>
	bj,
	/// <summary>Q</summary>
	bk,
	/// <summary>re</summary>
	bl,
	/// <summary>rg</summary>
	bm,
	/// <summary>RG</summary>
	bn,
	/// <summary>ri</summary>
	bo,
	/// <summary>s</summary>
	bp,
	/// <summary>S</summary>
	bq,
	/// <summary>sc</summary>
	br,
	/// <summary>SC</summary>
	bs,
	/// <summary>scn</summary>
	bt,
	/// <summary>SCN</summary>
	bu,
	/// <summary>T*</summary>
	bv,
	/// <summary>Tc</summary>
	bw,
	/// <summary>Td</summary>
	bx,
	/// <summary>TD</summary>
	by,
	/// <summary>Tf</summary>
	bz,
	/// <summary>Tj</summary>
	ca,
	/// <summary>TJ</summary>
	cb,
	/// <summary>TL</summary>
	cc,
	/// <summary>Tm</summary>
	cd,
	/// <summary>Tr</summary>
	ce,
	/// <summary>Ts</summary>
	cf,
	/// <summary>Tw</summary>
	cg,
	/// <summary>Tz</summary>
	ch,
	/// <summary>v</summary>
	ci,
	/// <summary>w</summary>
	cj,
	/// <summary>W</summary>
	ck,
	/// <summary>W*</summary>
	cl,
	/// <summary>y</summary>
	cm,
	/// <summary>Not an operator.</summary>
	cn
}
