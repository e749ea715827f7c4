CREATE PROCEDURE [dbo].[SelectGraficoLinhaHomeEquipe]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Per month of this year (MM/yyyy), the coachings (evaluations of type Coaching, 901) done in the company
    -- by the user's team (the users whose active hierarchy names the user as
    -- superior).
    SELECT RIGHT('0' + CAST(MONTH(A.DataRealizacao) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(A.DataRealizacao) AS VARCHAR(4)) AS year,
           CAST(COUNT(*) AS DECIMAL(18, 0)) AS value
    FROM [dbo].[Avaliacao] A
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.Ativo = 1
      AND A.IdTipoAvaliacao = 901
      AND A.IdExecutor IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1)
      AND YEAR(A.DataRealizacao) = YEAR(GETDATE())
    GROUP BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
    ORDER BY YEAR(A.DataRealizacao), MONTH(A.DataRealizacao)
END
