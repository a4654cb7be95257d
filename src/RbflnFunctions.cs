/*
 * Keeps all network state in static arrays that training and classification both use, and provides
 * the numerical steps for each. Training runs in this order: readfile1 loads inputs into ex and
 * targets into t, learnmenu sets the learning rates and the width sig2 and places centers in w,
 * and learn2 takes gradient steps on u, v and b, calling evalnet after each step. Classification
 * runs in this order: readtrainingresults reloads the learned values, readfile2 loads and rescales
 * the records into raw, and autoruns passes each record through xevalnet. Each read method
 * overwrites the shared sizes, so the matching read must run before learning or scoring.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GeoXplore
{
	public class RbflnFunctions
	{
		/// <summary>
		/// Loop bounds taken from file headers. N counts input components, M and J bound the center
		/// and output loops, Q counts training vectors and R counts records to classify.
		/// </summary>
		public static int N, M, J, Q,R;
		public static int M1, Mref;
		public static double[] fuzzytruth = new double[2000];
		public static double[] ClassCenterFuzzyValue = new double[2000];
		/// <summary>
		/// The fixed sizes cap the data. Here that is at most 1000 training vectors of 200
		/// components; raw holds 50 components for up to 250000 records.
		/// </summary>
		public static double[,] TrainingVectors = new double[1000,200];
		public static double[] TrainingBelief = new double[2000];
		public static double[] ClassificationBelief=new double[250000];
		public static double[,] raw=new double[50,250000];


		public static int stdFlag;
		public static int totalits, kindex;
		/// <summary>
		/// w holds centers as [component, center], u holds weights as [center, output] and v holds
		/// weights as [component, output].
		/// </summary>
		public static double[,] w=new double[100*2,20*100],u=new double[20*100,100],v=new double[100*2,100];
		public static double [] b=new double[10],Error=new double[2000];
		public static double eta1, eta2, eta3;
		/// <summary>
		/// ex stores one training vector per column. t holds the shifted targets as [output,
		/// vector], tt is its row-major copy and Classit is the transposed target table used in
		/// classification.
		/// </summary>
		public static double[,] ex=new double[100*2,20*100],t=new double[10,20*100],tt=new double[20*100,10],Classit=new double[100,20*100];
		public static double sig2,sqerror,minerror;
		/// <summary>
		/// y holds Gaussian activations as [center, vector], and z holds network outputs as
		/// [output, vector or record].
		/// </summary>
		public static double[,] y=new double[2000,2000],z=new double[50,250000];
		public static double maxD;
		/// <summary>
		/// These hold each component's largest and smallest value whenever readfile1 rescales.
		/// </summary>
		public static double[] xmaxstd=new double[500],xminstd=new double[500];
		public static double[,] ClassCenter=new double[2000,2000];
		public static int TotalVectors,TotalVectorsInClassification;

		public RbflnFunctions()
		{

		}


		
		/// <summary>
		/// Returns 0 without reading if no training file was chosen, and 1 after a full read. The
		/// file starts with four integer header lines. Each of the Q comma-separated lines after
		/// that gives input components in fields 3 up to the second-to-last, and a fuzzy truth
		/// value in the last field. Parse errors propagate.
		/// </summary>
		public static int readfile1()
		{
			if(TrainRBFLN.inFile1 == null){ return 0;}
			
			FileStream myinstream = new FileStream(TrainRBFLN.inFile1,FileMode.Open,FileAccess.Read,FileShare.None);
			StreamReader indata = new StreamReader(myinstream,System.Text.Encoding.ASCII);
			myinstream.Seek(0, SeekOrigin.Begin);	
			string instr;
			instr = indata.ReadLine();
			N = int.Parse(instr);
			instr = indata.ReadLine();
			M = int.Parse(instr);
			instr = indata.ReadLine();
			J = int.Parse(instr);
			instr = indata.ReadLine();
			Q = int.Parse(instr);

			char[] charseparators = new char[] {','};
			string[] strarray;
			for(int i=0; i<Q; i++)  
			{
 				instr = indata.ReadLine();
				strarray=instr.Split(charseparators);
				int k=0;
				for (int j=3; j<strarray.Length-1; j++)
				{
					TrainingVectors[i,k]=Convert.ToDouble(strarray[j]);	
					k=k+1;
				}

				fuzzytruth[i] = Convert.ToDouble(strarray[strarray.Length-1]);
				// Every output of a vector gets the same target, its truth value.
				for (int j=0; j<J; j++)  
				{
					tt[i,j]=fuzzytruth[i];
					
				}
			}
		
			// th is the truth level above which a vector counts toward TotalVectors, and mi
			// becomes the smallest target.
			double mx=0,mi=9999.99,th=0.55;
			for(int i=0; i<Q; i++)
				for(int j=0; j<J; j++)
				{
					if(tt[i,j]>mx) mx=tt[i,j];
					if(tt[i,j]<mi) mi=tt[i,j];
				}
			
			for(int i=0; i<Q; i++)
			{
				for(int j=0; j<N; j++) ex[j,i]=TrainingVectors[i,j];
				
				// Targets are shifted so the smallest becomes 0. For example, truths 0.2, 0.7 and
				// 0.9 give t values 0, 0.5 and 0.7.
				for(int j=0; j<J; j++)t[j,i]=tt[i,j]-mi;
			}
			
			int cc=0;
			TotalVectors=0;
			for(int i=0; i<Q; i++)
				for(int j=0; j<J; j++)
				{
				
					// This test sits inside the loop over outputs, so each qualifying vector adds
					// J to TotalVectors.
					if(fuzzytruth[i]>th)
					{
					  for(int k=0; k<N; k++)
					  {
						ClassCenter[cc,k]=ex[k,i];
						ClassCenterFuzzyValue[cc]=fuzzytruth[i];
					  }
					  cc=cc+1;
					  TotalVectors=TotalVectors+1;
					}
					
				}



			indata.Close();
			myinstream.Close();
			
			// Mref is 5N plus 5·log2(Q). For example, N=4 and Q=64 give 20+30=50.
			Mref = (int)(5*N +5* (Math.Log10(Q)/ Math.Log10(2) ));

			double  min, max;
			int k1;
			max = min = ex[0,0];
			for (int j=0; j<N; j++)
			  for (int i=0; i<Q; i++)
			  {
				if (ex[j,i] >= max) max=ex[j,i];
				if (ex[j,i] <= min) min=ex[j,i];
			  }
			if (max>1.0 || min<0.0)
			{
				for (int j=0; j<N; j++)
				{
					max = min = ex[j,0];
					for (k1=1; k1<Q; k1++)
					{
						if (max < ex[j,k1]) max=ex[j,k1];
						if (min > ex[j,k1]) min=ex[j,k1];
					}
					// d is the component's range. A value maps to (x − smallest)/d, so values 2, 5
					// and 10 give d=8, and 5 maps to 0.375. A constant component becomes 0 if it
					// is zero, otherwise 1.
					double d = max-min;
					xmaxstd[j]=max;
					xminstd[j]=min;
					for (k1=0; k1<Q; k1++)
					{
						if (d == 0)
						{
							if (max == 0) ex[j,k1]=0.0;
							else ex[j,k1]=1.0;
						}
						else ex[j,k1]=(ex[j,k1]-min)/d;
					}
					for (k1=0; k1<cc; k1++)
						ClassCenter[k1,j] = d == 0 ? ex[j,0] : (ClassCenter[k1,j]-min)/d;
				}
			}


			return 1;	
		}


		/// <summary>
		/// Returns 0 if no training result file was chosen. The header lines are N, M, J,
		/// TotalVectorsInClassification, Q and sig2. They are followed by tab-separated blocks: M
		/// rows for centers, M rows for u, J rows for v, then J bias lines and Q target rows. The
		/// loops skip each row's last field, so rows are expected to end with a tab.
		/// </summary>
		public static int readtrainingresults()
		{
			string instr;

			double[,] d1 = new double[2000,200];
			double[,] dd1 = new double[2000,50];

			if (RBFLNClassification.inFile1 == null)
			{ 
				return 0;
			}
			
			FileStream myinstream = new FileStream(RBFLNClassification.inFile1,FileMode.Open,FileAccess.Read,FileShare.None);
			StreamReader indata = new StreamReader(myinstream,System.Text.Encoding.ASCII);
			myinstream.Seek(0, SeekOrigin.Begin);	
			
			instr = indata.ReadLine();
			N = Int32.Parse(instr);
			instr = indata.ReadLine();
			M = Int32.Parse(instr);
			instr = indata.ReadLine();
			J = Int32.Parse(instr);
			instr = indata.ReadLine();
			TotalVectorsInClassification = Int32.Parse(instr);
			instr = indata.ReadLine();
			Q = Int32.Parse(instr);
			instr = indata.ReadLine();
			sig2 = Double.Parse(instr);

			char[] charseparators = new char[] {'\t'};
			string[] strarray;

			for(int i=0; i<M; i++)  
			{
				instr = indata.ReadLine();
				strarray=instr.Split(charseparators);
				int j=0;
				int k=0;

				for (k=0; k<strarray.Length-1; k++)
				{
					d1[i,j] = Convert.ToDouble(strarray[k]);
					j = j + 1;
				}
			}
			// Each file row describes one center, so it is transposed into a column of w.
			for(int i=0; i<M; i++)  
			{
				for(int j = 0; j<N; j++)
				{
					w[j,i]=d1[i,j];
				}
			}
			
			for(int i=0; i<M; i++)  
			{

				instr = indata.ReadLine();
				strarray=instr.Split(charseparators);

				int k=0;
				int i1=0;
				
				for (i1=0; i1<strarray.Length-1; i1++)
				{
					u[i,k] = Convert.ToDouble(strarray[i1]);
					k=k+1;
				}
			}

			for(int i=0; i<J; i++)  
			{
				instr = indata.ReadLine();
				strarray=instr.Split(charseparators);

				int j=0;
				int k=0;
				while (k<strarray.Length-1)
				{
					dd1[i,j] = Convert.ToDouble(strarray[k]);
					j=j+1;
					k=k+1;
				}
			}
			for(int i=0; i<J; i++)  
			{
				for(int j = 0; j<N; j++)
				{
					v[j,i]=dd1[i,j];
				}
			}

			for(int i=0; i<J; i++)  
			{
				instr = indata.ReadLine();
				b[i]=double.Parse(instr);
			}



			int p=0;
			int a;
			while (p<Q)
			{
				instr = indata.ReadLine();

				strarray=instr.Split(charseparators);

				a=0;
				int k=0;
				while (k<strarray.Length-1)
				{
					tt[p,a]=Convert.ToDouble(strarray[k]);
					a=a+1;
					k=k+1;
				}
				p=p+1;
			}

			indata.Close();
			myinstream.Close();
		
			// Classit is transposed into [output, vector] so xevalnet can compare output i with
			// target column qq.
			for(int i=0; i<Q; i++)
			{
				int j=0;
				while (j<J)
				{
					Classit[j,i]=tt[i,j];
					j=j+1;
				}
			}
				
			return 1;
		}
		

		/// <summary>
		/// Returns 0 if no training result file was chosen. Writes what readtrainingresults reads:
		/// the header lines, then the centers, u, v, the biases and the targets, each row's values
		/// followed by a tab. Doubles use "R" so they read back unchanged.
		/// </summary>
		public static int writetrainingresults()
		{
			if (TrainRBFLN.outFile == null)
			{
				return 0;
			}

			StreamWriter outdata = new StreamWriter(TrainRBFLN.outFile,false,System.Text.Encoding.ASCII);
			outdata.WriteLine(N);
			outdata.WriteLine(RbflnM.M);
			outdata.WriteLine(J);
			outdata.WriteLine(TotalVectors);
			outdata.WriteLine(Q);
			outdata.WriteLine(sig2.ToString("R"));

			for(int i=0; i<RbflnM.M; i++)
			{
				for(int j=0; j<N; j++) outdata.Write(w[j,i].ToString("R")+"\t");
				outdata.WriteLine();
			}
			for(int i=0; i<RbflnM.M; i++)
			{
				for(int j=0; j<J; j++) outdata.Write(u[i,j].ToString("R")+"\t");
				outdata.WriteLine();
			}
			for(int i=0; i<J; i++)
			{
				for(int j=0; j<N; j++) outdata.Write(v[j,i].ToString("R")+"\t");
				outdata.WriteLine();
			}
			for(int i=0; i<J; i++) outdata.WriteLine(b[i].ToString("R"));
			for(int p=0; p<Q; p++)
			{
				for(int j=0; j<J; j++) outdata.Write(tt[p,j].ToString("R")+"\t");
				outdata.WriteLine();
			}

			outdata.Close();
			return 1;
		}


		/// <summary>
		/// Returns 0 if no data file was chosen. The header gives N, M1, J and R. Each of the R
		/// comma lines fills one column of raw from fields 3 up to the second-to-last; the last
		/// field is ignored.
		/// </summary>
		public static int readfile2()
		{
		
			int qq;
			string instr;
		

			double articalmax = 0;
			double articalmin = 0;
			double[] Imax=new double[100];
			double[] Imin=new double[100];
			double d;
		
	
			if (RBFLNClassification.inFile2 == null)
			{ 
				return 0;
			}

			
			FileStream myinstream = new FileStream(RBFLNClassification.inFile2,FileMode.Open,FileAccess.Read,FileShare.None);
			StreamReader indata = new StreamReader(myinstream,System.Text.Encoding.ASCII);
			myinstream.Seek(0, SeekOrigin.Begin);	
			
			instr = indata.ReadLine();
			N = Int32.Parse(instr);
			instr = indata.ReadLine();
			M1 = Int32.Parse(instr);
			instr = indata.ReadLine();
			J = Int32.Parse(instr);
			instr = indata.ReadLine();
			R = Int32.Parse(instr);


			char[] charseparators1 = new char[] {','};
			string[] strarray1;

			for(qq=0; qq<R; qq++)  
			{
				instr = indata.ReadLine();
				strarray1=instr.Split(charseparators1);

				int k=0;
				for(int j=3;j<strarray1.Length-1;j++)
				{
					raw[k, qq] = Convert.ToDouble(strarray1[j]);
					k = k+1;
				}
			}

			for(qq=0;qq<R;qq++)
				for(int j=0;j<N;j++)
					if(raw[j,qq]==0 && raw[j+1,qq]==0)raw[j,qq]=0.00001;


			indata.Close();
			myinstream.Close();

			articalmax = raw[0,0];
			articalmin = articalmax;
			for(int j=0;j<N;j++)
				for(qq=0;qq<R;qq++)
				{
					if(raw[j,qq] >= articalmax) articalmax = raw[j,qq];
					if(raw[j,qq] <= articalmin) articalmin = raw[j,qq];
				}

			// Unlike readfile1, one global range is used for every component. With a minimum of −2
			// and a maximum of 8, a value of 3 becomes 0.5. stdFlag records whether rescaling
			// happened.
			if(articalmax > 1 || articalmin < 0)
			{
				stdFlag=1;
				for (int j=0; j<N; j++)
				{
					Imax[j] = articalmax;
					Imin[j] = articalmin;
					d = Imax[j] - Imin[j];
					for (qq=0; qq<R; qq++)
					{
						if (d == 0)
						{
							if (Imax[j] == 0) raw[j,qq]=0.0;
							else raw[j,qq]=1.0;
						}
						else raw[j,qq]=(raw[j,qq]-Imin[j])/d;
					}
				}
			}
			else
			{
				stdFlag=0;
			}
			return 1;
		}
		
		
		
		/// <summary>
		/// Returns 0 if no classification output file was chosen, else writes one line a record
		/// with its belief, in record order.
		/// </summary>
		public static int writeclassificationresults()
		{
			if (RBFLNClassification.outFile == null)
			{
				return 0;
			}

			StreamWriter outdata = new StreamWriter(RBFLNClassification.outFile,false,System.Text.Encoding.ASCII);
			for(int r=0; r<R; r++) outdata.WriteLine(ClassificationBelief[r]);
			outdata.Close();
			return 1;
		}


		/// <summary>
		/// Sets up the network and trains it. For example, M=16 and N=4 give 16^(1/4)=2, so
		/// sig2=(1/8)²=0.015625. drawweights must run first so that u, v and b have starting
		/// values.
		/// </summary>
		public static void learnmenu()
		{
			eta1=6; eta2=6; eta3=6; // learning rate
			sig2=1.0/(4.0*Math.Pow(RbflnM.M, (1.0/N))); // radii of neurons
			sig2 = sig2*sig2;
		

			drawweights();		
			totalits=0;

			// Centers start as the first min(M,Q) training vectors. When M exceeds Q, drawcenters
			// then copies class centers over the first TotalVectors columns.
			if (RbflnM.M<=Q)
			{
				for (int p=0; p<RbflnM.M; p++)
				{
					int j;
					for (j=0; j<N; j++) w[j,p]=ex[j,p];
				}
			}
			else
			{
				for (int p=0; p<Q; p++)
				{
					int j;
					for (j=0; j<N; j++) w[j,p]=ex[j,p];
				}
			}

			if (RbflnM.M>Q) drawcenters();
		
			learn2();
		}
	
		/// <summary>
		/// One pass runs five rounds, each made of two u-steps, two v-steps and one bias step. Each
		/// step is followed by evalnet, which refreshes z and y for the next gradient.
		/// </summary>
		public static void learn2()
		{
			double m;
			double ss;
			double dd;
			double du;
			int j;
			int i;
			int g;
			int p;
			int k;
			int k1=5;
			int pflag;
			int trans;
			int bb = 2;
			int cc = 2;
			int dd1 = 1;

			trans = 0;
			k=RbflnM.M+N;
			double sqerror1;
			// This first evaluation fills y and z, which the first gradient step reads.
			sqerror1 = evalnet();
			minerror=sqerror1;
			for (j=0; j<J; j++) b[j]=0.1;

			do
			{
				for (pflag = 0; pflag < k1; pflag++)
				{
					// du
					for (m = 0; m < bb; m++)
					{
						for(j=0; j<J; j++)
							for (g=0; g<RbflnM.M; g++)
							{
								du=0;
								for (p = 0; p<Q; p++)
									du = du + (t[j,p]-z[j,p])*y[g,p];
								// The gradient is divided by k=M+N to match how evalnet scales its
								// outputs.
								u[g,j] = u[g,j] + eta1 * du/k;
							}
						double sqerror2 = evalnet();
						// The rate grows by 2.8% when the error falls and shrinks by 4.8%
						// otherwise. minerror is then set to the latest error, so each step is
						// compared with the step before it, not with the best seen.
						if ( sqerror2 < minerror) eta1 = 1.028 * eta1;
						else eta1 = 0.952 * eta1;
						minerror = sqerror2;
					}

					// dd
					for (m = 0; m < cc; m++)
					{
						for(j=0; j<J; j++)
							for (i=0; i<N; i++)
							{
								dd=0;
								for (p = 0; p<Q; p++)
									dd = dd + (t[j,p]-z[j,p])* ex[i,p];
								v[i,j] = v[i,j] + eta2 * dd/k;
							}
						double sqerror3 = evalnet();
						if ( sqerror3 < minerror) eta2 = 1.028 * eta2;
						else eta2 = 0.952 * eta2;
						minerror = sqerror3;
					}
					// ds
					for (m = 0; m < dd1; m++)
					{
						for(j=0; j<J; j++)
						{
							ss=0;
							for (p = 0; p<Q; p++)
								ss = ss + (t[j,p]-z[j,p]);
							b[j] = b[j] + eta3 * ss/k;
						}
						double sqerror4 = evalnet();
						if ( sqerror4 < minerror) eta3=1.024*eta3;
						else eta3=0.96*eta3;
						minerror = sqerror4;
					}
				}
				// trans advances by 10 per pass and at least one pass always runs. For example,
				// its=25 gives three passes and raises totalits by 30.
				trans = trans + (k1 * 2);
				totalits = totalits + (k1 * 2);
			} 
			while (trans < RbflnM.its);
		}
		
		/// <summary>
		/// Each activation is exp(−‖x−w‖²/(2·sig2)), and each output is (linear part + RBF part +
		/// bias)/(M+N). The return value is the squared error summed over outputs and divided by Q.
		/// </summary>
		public static double evalnet()
		{
			int i;
			int j;
			int p;
			double sum;
			double d;
			double s;
			double errorf;
			int k;
			errorf = 0.0;

			k = RbflnM.M+N;
			for (j=0; j<RbflnM.M; j++)
			{
				for (p=0; p<Q; p++)
				{
					sum=0.0;
					for (i=0; i<N; i++)
					{
						d = ex[i,p]-w[i,j];
						sum = sum + d * d;
					}
					y[j,p]=Math.Exp(-sum/(2.0*sig2));
				}
			}

			for (p=0; p<Q; p++)
			{
				for (i=0; i<J; i++)
				{
					s=0.0;
					sum=0.0;
					for (j=0; j<RbflnM.M; j++)
					{
						sum = sum + y[j,p] * u[j,i];
					}
					for (j=0; j<N; j++)
					{
						s = s + ex[j,p] * v[j,i];
					}
					z[i,p] = (s + sum + b[i])/ k;
				}
			}
			
			for(i=0;i<J;i++)
			{
				for(p=0;p<Q;p++)
				{
					// When J>1, each output overwrites the one before, so only the last output's
					// |z| values remain.
					TrainingBelief[p]=Math.Abs(z[i,p]);
				}
			}


			for (i=0; i<J; i++)
			{
				for (p=0; p<Q; p++)
				{
					d = z[i,p] - t[i,p];
					errorf = errorf + d * d;
				}
			}
			errorf = errorf/Q;
			return errorf;
		}

		public static void drawweights()
		{
		
			int i;
			int j;
			int k;
			double    maxvar =65534.0;
		
			System.Random randnum= new System.Random(System.DateTime.Now.Millisecond);
		
			for (k=0; k<J; k++)
			{
				// Next(33768) returns 0 to 33767, so each start weight lies in [0, about 0.515).
				// The seed is the current millisecond, so runs differ.
				for (j=0; j<N; j++) v[j,k]=randnum.Next(33768)/(maxvar-(0.25));
			
				for (i=0; i<RbflnM.M; i++) u[i,k]=randnum.Next(33768)/(maxvar-(0.25));
			
				b[k]=0.1;
			}
		}

		public static void drawcenters()
		{
			int i,j;
			for(j=0;j<TotalVectors;j++)
			{
				for(i=0;i<N;i++) w[i,j]=ClassCenter[j,i];
			}
		}

		public static void error()
		{
			sqerror = evalnet();
		}

		public static void execute()
		{
			autoruns();
		}

		/// <summary>
		/// Scores one record xxi, writes its outputs into column rr of z and returns their squared
		/// distance to target column qq. It uses M from the training result file, and h caps M at
		/// 1000.
		/// </summary>
		public static double xevalnet(int rr,int qq,double[] xxi)
		{
			int i;
			int j;
			
			double sumv;
			double s;
			double d;
			double error;

			double[] h=new double[1000];

			int k;
			error = 0.0;

			k = M + N;
			for (j=0; j<M; j++)
			{
				d = 0.0;
				for (i=0; i<N; i++)
				{
				
					double diff = xxi[i] - w[i, j];
					d = d + diff * diff;
				}
				h[j]=Math.Exp(-d/(2.0*sig2));
			}

			for (i=0; i<J; i++)
			{
				s=0.0;
				sumv=0.0;
				for (j=0; j<M; j++)
				{
					sumv = sumv + h[j] * u[j,i];
				}
				for (j=0; j<N; j++)
				{
					s = s + xxi[j] * v[j,i];
				}
				z[i,rr] = (s + sumv + b[i])/ k;
			}

			for (i=0; i<J; i++)
			{
				for (j=0; j<R; j++)
				{
					ClassificationBelief[j]=Math.Abs(z[i,j]);
				}
			}


			for (i=0; i<J; i++)
			{
				d = z[i,rr] - Classit[i,qq];
				error = error + d * d;
			}
			return error;

		}

		public static void autoruns()
		{
			int i;
			int j;
			int n;
			double[] err=new double[1000];
			double[] xxi=new double[200];
			// Every record is copied into xxi and evaluated once per training target. Those Q
			// calls produce the same z column and differ only in the error they return.
			for (j=0; j<R; j++)
			{
				for (i=0; i<N; i++) 
					xxi[i]=raw[i,j];
				
				for (n=0; n<Q; n++) 
					err[n]=xevalnet(j, n, xxi);
			}
		}

	}
}
