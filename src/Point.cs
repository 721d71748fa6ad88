/// <summary>
/// Holds two settable integer grid indices, which Pig compares to find the direction of a step.
/// </summary>
public class Point {
	private int x_index;
	private int y_index;

	public Point(int _x, int _y) {
		x_index = _x;
		y_index = _y;
	}

	public int X_INDEX {
		get {
			return x_index;
		}

		set {
			x_index = value;
		}
	}

  public int Y_INDEX {
		get {
			return y_index;
		}

		set {
			y_index = value;
		}
	}
}
