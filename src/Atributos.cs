/*
 * Holds per-level data for a grid game: 18 square cell patterns, plus a row-column size pair, a
 * move allowance and a time limit for each level index from 0 to 17. Awake does nothing, so
 * activar must be called first. It finds the Nivel component, resets the colour counters and the
 * cost, and builds every table through crearDatosNiveles. Then it copies the allowance and time
 * for the level stored under the PlayerPrefs key nivelActual into movimientos and tiempo.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable()]
public class Atributos : MonoBehaviour {
	public float gastoCubo ;
	public float progresoRojo;
	public float progresoVerde;
	public float progresoAzul;
	/// <summary>
	/// The three colour counters are reset to zero on every activar call, before any level data is
	/// built.
	/// </summary>
	public  int rojo;
	public int verde;
	public int azul;
	
	/// <summary>
	/// Replaced in activar by tiempoMax for the current level, or by 300 when Nivel reports level
	/// -1.
	/// </summary>
	public float tiempo ;
	//primero el eje Xy luego el Y como si fuera una tabla
	public short movimientos;
	//los patrones los armo trasladados de forma que queden en la misma posicion original
	
	public Array patronesCasillas;
	
	//al igual que en patrones de casilla se hace primero el X y todos los Y y luego el otro X
	public Array tamanosMatrices ;
	//cuantas casillas tengo que mover antes de que se desplace la paleta
	public Array movimientosMax;
	
	public Array tiempoMax;
	public Array cantidadBloquear;
	/// <summary>
	/// Filled only by crearPatronAleatorio, as a square grid whose side is nivel.tamanioPaleta.
	/// </summary>
	public Array patronAleatorio;
	public GameObject objetoNivel;
	public Nivel nivel;
	public virtual void Awake () {
		
	}
	/// <summary>
	/// Reads nivel.nivel, so the scene must contain a GameObject named objetoNivel with a Nivel
	/// component. If Find returns null, the GetComponent call throws.
	/// </summary>
	public virtual void  activar (){
		objetoNivel= GameObject.Find("objetoNivel");
		nivel=(Nivel)objetoNivel.GetComponent("Nivel");
			gastoCubo=3;rojo=verde=azul=0;
			tiempo =60f;
		// The tables have to exist before the lookups below. Calling activar again rebuilds them
		// from scratch.
		crearDatosNiveles ();
		if(nivel.nivel!=-1){
			// The nivelActual index must be between 0 and 17, or the lookup falls outside the 18
			// entries. For example, nivelActual 8 gives 12 moves from movimientosMax and a time of
			// 100 from tiempoMax.
			movimientos=System.Convert.ToInt16(movimientosMax[PlayerPrefs.GetInt("nivelActual")]);
			tiempo=System.Convert.ToSingle(tiempoMax[PlayerPrefs.GetInt("nivelActual")]);
			
		}else{
		tiempo =300f;
		movimientos=99;
			
		}
		// Logs the number of size entries, which is 18 after crearOtrosDatos.
		print(tamanosMatrices.length);
		
	}
	
	
	
	/// <summary>
	/// Both builders create new Array objects, so any tables built earlier are discarded.
	/// </summary>
	public virtual void  crearDatosNiveles (){
		crearPatrones ();
		crearOtrosDatos ();
		
	}
	/// <summary>
	/// Builds a tamanioPaleta-by-tamanioPaleta grid as an Array of row Arrays. With a side of 3 it
	/// pushes three rows of three values each.
	/// </summary>
	public virtual void  crearPatronAleatorio (){
		patronAleatorio=new Array();
		for(int i=0;i<nivel.tamanioPaleta;i++){
				Array auxiliar=new Array();
		
				for(int j=0;j<nivel.tamanioPaleta;j++){
					// The integer overload of Random.Range excludes its maximum, so each cell is 0
					// to 6, the same range used in the fixed patterns.
					auxiliar.push(Random.Range(0,7));
				}
					patronAleatorio.push(auxiliar);
		}
	}
	
	/// <summary>
	/// Each pattern is an Array of int rows, and each row is as long as the number of rows.
	/// Patterns 0 to 9 are 3 by 3, 10 to 14 are 4 by 4 and 15 to 17 are 5 by 5, in the same order
	/// as the sizes in crearOtrosDatos.
	/// </summary>
	public virtual void crearPatrones (){
		patronesCasillas=new Array();										
		patronesCasillas[0]=new Array();
		((Array)patronesCasillas[0]).push(new int[]{ 1,0,0});
		((Array)patronesCasillas[0]).push ( new int[3]);
		((Array)patronesCasillas[0]).push(new int[]{0,2,0});
	
		patronesCasillas[1]=new Array();
		((Array)patronesCasillas[1]).push(new int[]{1,0,3});
		((Array)patronesCasillas[1]).push ( new int[3]);
		((Array)patronesCasillas[1]).push(new int[]{0,2,0});
		
		patronesCasillas[2]=new Array();
		((Array)patronesCasillas[2]).push(new int[3]);
		((Array)patronesCasillas[2]).push(new int[]{4,4,4});
		((Array)patronesCasillas[2]).push(new int[3]);
		
		
		patronesCasillas[3]=new Array();
		((Array)patronesCasillas[3]).push(new int[]{0,0,1});
		((Array)patronesCasillas[3]).push(new int[]{0,4,0});
		((Array)patronesCasillas[3]).push(new int[]{0,0,2});
		
		patronesCasillas[4]=new Array();
		((Array)patronesCasillas[4]).push (new int[]{3,3,3});
		((Array)patronesCasillas[4]).push (new int[]{ 0,5,0});
		((Array)patronesCasillas[4]).push ( new int[]{0,5,0});
		
		patronesCasillas[5]=new Array();
		((Array)patronesCasillas[5]).push (new int[]{1,2,3});
		((Array)patronesCasillas[5]).push (new int[]{ 3,0,0});
		((Array)patronesCasillas[5]).push ( new int[]{0,0,2});
		
		patronesCasillas[6]=new Array();
		((Array)patronesCasillas[6]).push (new int[]{4,0,0});
		((Array)patronesCasillas[6]).push (new int[]{ 0,5,0});
		((Array)patronesCasillas[6]).push ( new int[]{0,0,6});
		
		patronesCasillas[7]=new Array();
		((Array)patronesCasillas[7]).push (new int[]{1,0,3});
		((Array)patronesCasillas[7]).push (new int[]{ 4,0,0});
		((Array)patronesCasillas[7]).push ( new int[]{0,2,0});
		
		patronesCasillas[8]=new Array();
		((Array)patronesCasillas[8]).push (new int[]{2,3,3});
		((Array)patronesCasillas[8]).push (new int[]{ 5,6,0});
		((Array)patronesCasillas[8]).push ( new int[]{0,2,1});
		
		patronesCasillas[9]=new Array();
		((Array)patronesCasillas[9]).push (new int[]{0,4,6});
		((Array)patronesCasillas[9]).push (new int[]{ 6,6,6});
		((Array)patronesCasillas[9]).push ( new int[]{3,0,1});
		
		// The 4-by-4 patterns start here, at the same index where tamanosMatrices switches to
		// {5,4}.
		patronesCasillas[10]=new Array();
		((Array)patronesCasillas[10]).push (new int[]{2,0,4,0});
		((Array)patronesCasillas[10]).push (new int[]{ 1,1,1,1});
		((Array)patronesCasillas[10]).push ( new int[]{2,0,2,2});
		((Array)patronesCasillas[10]).push ( new int[]{2,0,4,0});
		
		patronesCasillas[11]=new Array();
		((Array)patronesCasillas[11]).push (new int[]{0,4,4,0});
		((Array)patronesCasillas[11]).push (new int[]{ 5,5,5,5});
		((Array)patronesCasillas[11]).push ( new int[]{ 5,5,5,5});
		((Array)patronesCasillas[11]).push ( new int[]{0,4,4,0});
		
		patronesCasillas[12]=new Array();
		((Array)patronesCasillas[12]).push (new int[]{1,2,2,1});
		((Array)patronesCasillas[12]).push (new int[]{ 2,6,6,2});
		((Array)patronesCasillas[12]).push ( new int[]{0,6,6,2});
		((Array)patronesCasillas[12]).push ( new int[]{1,0,0,1});
		
		patronesCasillas[13]=new Array();
		((Array)patronesCasillas[13]).push (new int[]{4,6,0,0});
		((Array)patronesCasillas[13]).push (new int[]{ 5,0,0,0});
		((Array)patronesCasillas[13]).push (new int[]{0,0,0,6});
		((Array)patronesCasillas[13]).push (new int[]{0,0,5,4});
		
		patronesCasillas[14]=new Array();
		((Array)patronesCasillas[14]).push (new int[]{3,0,0,6});
		((Array)patronesCasillas[14]).push (new int[]{0,4,5,0});
		((Array)patronesCasillas[14]).push (new int[]{0,5,4,0});
		((Array)patronesCasillas[14]).push (new int[]{6,0,0,3});
		
		
		// The 5-by-5 patterns start here and match the {5,5} size entries.
		patronesCasillas[15]=new Array();
		((Array)patronesCasillas[15]).push (new int[]{1,0,2,0,3});
		((Array)patronesCasillas[15]).push (new int[]{1,0,4,0,3});
		((Array)patronesCasillas[15]).push (new int[]{1,4,5,4,3});
		((Array)patronesCasillas[15]).push (new int[]{1,0,4,0,3});
		((Array)patronesCasillas[15]).push (new int[]{1,0,2,0,3});
		
		patronesCasillas[16]=new Array();
		((Array)patronesCasillas[16]).push (new int[]{6,5,4,5,6});
		((Array)patronesCasillas[16]).push (new int[]{0,0,3,0,0});
		((Array)patronesCasillas[16]).push (new int[]{0,2,3,2,0});
		((Array)patronesCasillas[16]).push (new int[]{0,0,1,0,0});
		((Array)patronesCasillas[16]).push (new int[]{5,0,1,0,5});
		
		patronesCasillas[17]=new Array();
		((Array)patronesCasillas[17]).push (new int[]{1,5,6,5,5});
		((Array)patronesCasillas[17]).push (new int[]{0,2,3,4,0});
		((Array)patronesCasillas[17]).push (new int[]{6,3,3,3,6});
		((Array)patronesCasillas[17]).push (new int[]{0,2,3,4,0});
		((Array)patronesCasillas[17]).push (new int[]{1,0,6,0,5});
		
		
	}
	
	public virtual void  crearOtrosDatos (){
		// Entries are pushed in level order, so index n belongs to pattern n.
		tamanosMatrices =new Array();
		//FILA COLUMNA
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{4,3});
		tamanosMatrices.push (new int[]{5,4});//10
		tamanosMatrices.push (new int[]{5,4});
		tamanosMatrices.push (new int[]{5,4});
		tamanosMatrices.push (new int[]{5,4});
		tamanosMatrices.push (new int[]{5,4});
		tamanosMatrices.push (new int[]{5,5});//15
		tamanosMatrices.push (new int[]{5,5});
		tamanosMatrices.push (new int[]{5,5});
		
		// The move allowance for each level index. activar converts the boxed int to a short.
		movimientosMax=new Array();
		movimientosMax[0]=5;
		movimientosMax[1]=6;
		movimientosMax[2]=4;
		movimientosMax[3]=6;
		movimientosMax[4]=5;
		movimientosMax[5]=10;
		movimientosMax[6]=9;
		movimientosMax[7]=6;
		movimientosMax[8]=12;
		movimientosMax[9]=10;
		
		movimientosMax[10]=8;
		movimientosMax[11]=8;
		movimientosMax[12]=18;
		movimientosMax[13]=12;
		movimientosMax[14]=13;
		movimientosMax[15]=17;
		movimientosMax[16]=19;
		movimientosMax[17]=19;
		
		
		// The time limit for each level index. activar converts it to a float, so 300 becomes
		// 300f.
		tiempoMax=new Array();
		tiempoMax[0]=300;
		tiempoMax[1]=80;
		tiempoMax[2]=70;
		tiempoMax[3]=60;
		tiempoMax[4]=50;
		tiempoMax[5]=50;
		tiempoMax[6]=45;
		tiempoMax[7]=40;
		tiempoMax[8]=100;
		tiempoMax[9]=90;
		tiempoMax[10]=60;
		tiempoMax[11]=50;
		tiempoMax[12]=80;
		tiempoMax[13]=40;
		tiempoMax[14]=70;
		tiempoMax[15]=70;
		tiempoMax[16]=70;
		tiempoMax[17]=90;
		
		
		
		
		// Holds a single element, an int array with 18 values, one for each level index.
		cantidadBloquear =new Array();
		cantidadBloquear.push (new int[]{1,1,1,1,1,1,1,1,1,1,1,1,2,0,2,0,1,1});
		
	}
	
	
	
	
	
	
	
}
