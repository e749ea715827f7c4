CREATE PROCEDURE [dbo].[SelectPerfilAlunoResponsavel]
    @Id INT,
    @Aluno INT
AS
BEGIN
    -- The profile of the active student (@Aluno = 1) or guardian (@Aluno = 0) of that id.
    IF @Aluno = 1
        SELECT A.Id, A.CPF, A.RG, A.Email, A.Telefone, A.Celular, A.IdSexo, NULL AS IdParentesco, A.DataNascimento,
               A.NomeCamisa, A.IdPeDominante, A.IdClubePreferencia, A.Idolo, A.AtividadesExtra
        FROM [dbo].[Aluno] A
        WHERE A.Id = @Id AND A.Ativo = 1
    ELSE
        SELECT R.Id, R.CPF, R.RG, R.Email, R.Telefone, R.Celular, R.IdSexo, R.IdParentesco, R.DataNascimento,
               NULL AS NomeCamisa, NULL AS IdPeDominante, NULL AS IdClubePreferencia, NULL AS Idolo, NULL AS AtividadesExtra
        FROM [dbo].[Responsavel] R
        WHERE R.Id = @Id AND R.Ativo = 1
END
